/*
 * Supplies fixed maps from a value column name to the name of its qualifier column, for payments,
 * claims and claim lines. Each method builds a new dictionary on every call, so a caller can
 * change its copy without touching another's.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.Classes
{
    public class DefaultKeyValue
    {

        public Dictionary<string, string> getPaymentDefaultKeyValue() {

            // TRANSACTIONHANDLINGCODE, DEBITCREDIT, PAYMENTMETHOD, PAYMENTFORMAT and
            // REMITTANCEDELIVERYCODE map to themselves, naming one column as both key and
            // qualifier.
            return new Dictionary<string, string> { { "RECEIVINGBANKNO", "RECEIVINGBANKNOQUAL" }, { "RECEIVERACCOUNTNO", "RECEIVERACCOUNTNOQUAL" }, { "SENDINGBANKNO", "SENDINGBANKNOQUAL" }, { "PAYEEID", "PAYEEIDQUAL" }, { "PAYEEOTHERID1", "PAYEEOTHERID1QUAL" }, { "PAYEEOTHERID2", "PAYEEOTHERID2QUAL" }, { "PAYEEOTHERID3", "PAYEEOTHERID3QUAL" }, { "TRANSACTIONHANDLINGCODE", "TRANSACTIONHANDLINGCODE" }, { "DEBITCREDIT", "DEBITCREDIT" }, { "PAYMENTMETHOD", "PAYMENTMETHOD" }, { "PAYMENTFORMAT", "PAYMENTFORMAT" }, { "REMITTANCEDELIVERYCODE", "REMITTANCEDELIVERYCODE" } };


        }

        public Dictionary<string, string> getClaimDefaultKeyValue()
        {

            // AMT1, AMT2, QTY1 and QTY2 are keys here and in the claim line map, but the maps are
            // separate dictionaries, so the shared keys never collide.
            return new Dictionary<string, string> { { "AMT1", "AMTQUAL1" }, { "AMT2", "AMTQUAL2" }, { "QTY1", "QTYQUAL1" }, { "QTY2", "QTYQUAL2" }, { "PATIENTID", "PATIENTIDQUAL" }, { "INSUREDID", "INSUREDIDQUAL" }, { "CORRECTEDINSUREDID", "CORRECTEDINSUREDIDQUAL" }, { "RENDERINGID", "RENDERINGIDQUAL" }, { "RENDPROVOTHERID1", "RENDPROVOTHERIDQUAL1" }, { "RENDPROVOTHERID2", "RENDPROVOTHERIDQUAL2" }, { "CROSSOVERPAYERID", "CROSSOVERPAYERIDQUAL" }, { "CORRECTEDPAYERID", "CORRECTEDPAYERIDQUAL" }, { "OTHERSUBSCRIBERID", "OTHERSUBSCRIBERIDQUAL" }, { "CLAIMSTATUS", "CLAIMSTATUS" }, { "INSURANCETYPE", "INSURANCETYPE" } };


        }

        public Dictionary<string, string> getClaimLineDefaultKeyValue()
        {

            return new Dictionary<string, string> { { "PROCEDURECODE", "PROCEDURECODEQUAL" }, { "SUBMITTEDPROCEDURECODE", "SUBMITTEDPROCEDURECODEQUAL" }, { "AMT1", "AMTQUAL1" }, { "AMT2", "AMTQUAL2" }, { "QTY1", "QTYQUAL1" }, { "QTY2", "QTYQUAL2" } };
         }
       
    }
}
