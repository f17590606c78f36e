/*
 * Builds 835 text with one claim per payment by overriding CreateTransaction and Finish from
 * Create835String. Each record passed to CreateTransaction may add a Loop_2000 header, always adds
 * Loop_2100, and then calls FinishTransaction. Finish is called last: it appends every collected
 * transaction, calls WrapUp, releases the compliance check and returns the transaction count.
 */
using System.Collections.Generic;
using HIPAAUtilities.CreateFiles;
using DynamicArrayNamespace;

namespace HIPAAClaimPaymentMaster.Classes
{
    class Create835OneClaimPerPaymentString : Create835String
    {
        public override void CreateTransaction(DynamicArray currentRecord)
        {
            // The list is created only on the first record.
            if (_transactionSets == null)
            {
                _transactionSets = new List<Transaction>();                
            }
           
            _itemPayment = currentRecord;

            string pmtAmt = currentRecord.Value(4, 2).StringValue;                     
            string trn = currentRecord.Value(5, 2).StringValue;                     
            
            if(trn != _lastTRN || pmtAmt != _lastPaymentAmt)
            {
                _lastTRN = trn;
                _lastPaymentAmt = pmtAmt;
            }

            string paymentID = currentRecord.Field(30).StringValue;
           
            // An empty field 30 falls back to the LX counter, so a counter of 3 gives the ID "3".
            if (paymentID == "")
            {
                paymentID = _LX_Counter.ToString();
            }

            if (_lastPaymentID == "" || paymentID != _lastPaymentID)
            {

                // _lastPaymentID changes only when the header is written, so a record whose field
                // 33 is empty leaves the next record with the same ID counted as new.
                if (_itemPayment.Field(33).StringValue != "")
                {
                    _ediString.Append(Loop_2000());
                    _lastPaymentID = paymentID;
                }
            }

            _ediString.Append(Loop_2100());
            FinishTransaction();
        }

        public override int Finish()
        {
            // The count is taken before the list is cleared, so it is the number of transactions
            // written.
            int _835count = _transactionSets.Count;
            foreach (Transaction transaction in _transactionSets)
            {
                _ediString.Append(transaction.StringValue);
            }

            WrapUp();

            if (_complianceCheck != null)
            {
                _complianceCheck.Dispose();
                _complianceCheck = null;
            }
            if (_transactionSets.Count > 0)
            {
                _transactionSets.Clear();
            }
            return _835count;
        }
    }
}
