/*
 * Supplies three fixed lookup tables of upper-case field names, one each for payment, claim and
 * claim line data. Most keys pair a value field with the name of its qualifier field, and a few
 * keys map to themselves. Each method builds a new dictionary on every call, so a caller may
 * change the one it gets without affecting later calls.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.DataImport
{
    public class DefailtKeyValue
    {
        public Dictionary<string, string> getPaymentDefaultKeyValue()
        {           
            // A collection initializer adds its entries through Add, so a repeated key would throw
            // ArgumentException when this method runs. The last four entries map to themselves
            // rather than to a qualifier name.
            Dictionary<string, string> ediPaymentDefalutKeyValue = new Dictionary<string, string>() {
                {"RECEIVINGBANKNO" , "RECEIVINGBANKNOQUAL" },
                {"RECEIVERACCOUNTNO" , "RECEIVERACCOUNTNOQUAL" },                
                {"SENDINGBANKNO" , "SENDINGBANKNOQUAL" },
                {"PAYEEID" , "PAYEEIDQUAL"},
                {"PAYEEOTHERID1" , "PAYEEOTHERID1QUAL"},
                {"PAYEEOTHERID2" , "PAYEEOTHERID2QUAL"},
                {"PAYEEOTHERID3" , "PAYEEOTHERID3QUAL"},
                { "TRANSACTIONHANDLINGCODE", "TRANSACTIONHANDLINGCODE" },
                {"DEBITCREDIT", "DEBITCREDIT" },
		{ "PAYMENTMETHOD", "PAYMENTMETHOD" } ,
		{ "PAYMENTFORMAT" , "PAYMENTFORMAT" },
		{ "REMITTANCEDELIVERYCODE" , "REMITTANCEDELIVERYCODE"}};
			return ediPaymentDefalutKeyValue;
        }
		public Dictionary<string, string> getClaimDefaultKeyValue()
		{
			// The last two entries, CLAIMSTATUS and INSURANCETYPE, map to themselves rather than
			// to a qualifier name.
			Dictionary<string, string> ediClaimDefalutKeyValue = new Dictionary<string, string>() {
				{"AMT1"						, "AMTQUAL1"},
				{"AMT2"						, "AMTQUAL2"},
				{"QTY1"						, "QTYQUAL1"},
				{"QTY2"						, "QTYQUAL2"},
				{"PATIENTID"				, "PATIENTIDQUAL"},
				{"INSUREDID"				, "INSUREDIDQUAL"},
				{"CORRECTEDINSUREDID"		, "CORRECTEDINSUREDIDQUAL"},
				{"RENDERINGID"				, "RENDERINGIDQUAL"},
				{"RENDPROVOTHERID1"			, "RENDPROVOTHERIDQUAL1"},
				{"RENDPROVOTHERID2"			, "RENDPROVOTHERIDQUAL2"},
				{"CROSSOVERPAYERID"			, "CROSSOVERPAYERIDQUAL"},
				{"CORRECTEDPAYERID"			, "CORRECTEDPAYERIDQUAL"},
				{"OTHERSUBSCRIBERID"		, "OTHERSUBSCRIBERIDQUAL"},
				{ "CLAIMSTATUS"				, "CLAIMSTATUS"},
				{ "INSURANCETYPE"			,"INSURANCETYPE" }
			};
			return ediClaimDefalutKeyValue;
		}

		public Dictionary<string, string> getClaimLineDefaultKeyValue()
		{
			// The amount and quantity pairs repeat the claim table's entries, so claim and claim
			// line data use the same qualifier names.
			Dictionary<string, string> ediClaimLineDefalutKeyValue = new Dictionary<string, string>() {
				{"PROCEDURECODE"		, "PROCEDURECODEQUAL"},
				{"SUBMITTEDPROCEDURECODE", "SUBMITTEDPROCEDURECODEQUAL"},
				{"AMT1", "AMTQUAL1"},
				{"AMT2", "AMTQUAL2"},
				{"QTY1", "QTYQUAL1"},
				{"QTY2", "QTYQUAL2"}
			};
			return ediClaimLineDefalutKeyValue;
		}
	}
}
