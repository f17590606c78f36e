using System;
using System.Collections.Generic;
using System.Text;

using DynamicArrayNamespace;

using HIPAAUtilities;
using HIPAAClaimPaymentMaster.Adjudication;
using EDI_Exchange.Classes;
using FileNames = EDI_Exchange.Classes.FileNames;


namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Builds one CCD+ payment file for a single payee and claim. The text holds one batch with one
    /// entry and one addenda record.
    /// </summary>
    class CreateCCD
    {
        private int _batchCount;
        private int _addendaCount;

        private readonly CompanySetup _company;
        private DateTime _effectiveDate;
        private readonly string _tpName;
        private TradingPartnerUtility _tp;

        private readonly string _amount;

        private readonly Payee _payee;
        private readonly string _trn;


        //Values of the Entry Detail
        private string[] EntryDetail;
        
        //Files properties
        public string FilePath = "";
        public string Filename = "";

        public CreateCCD(Payee Payee, CompanySetup Company, TradingPartnerUtility TradingPartner,
            DynamicArray Claim, string OpenAmount, ref string TRN)
        {
            _payee = Payee;
            _trn = TRN;
            _batchCount = 0;
            _addendaCount = 0;
            _company = Company;
            _tpName = TradingPartner.Name;
            _tp = TradingPartner;
            decimal temp;
            decimal.TryParse(OpenAmount, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp);
            // Turns units into cents, so "125.40" becomes "12540". Text that is not a number
            // fails to parse and yields "0".
            _amount = decimal.Round(temp * 100).ToString("0");
            string date = Claim.Oconv("D4/", 10);
            // If the date does not match MM/dd/yyyy, TryParseExact leaves _effectiveDate at
            // DateTime.MinValue, and that value is what the batch header prints.
            DateTime.TryParseExact(date, "MM/dd/yyyy", null, System.Globalization.DateTimeStyles.None, out _effectiveDate);
        }

        public string CreateCCDString()
        {
            // GenerateCheckDigit reads from index 8 on, so this check stops Substring from
            // throwing. It also ensures the check digit is never an empty string.
            if (_payee.RoutingNumber.Length < 9)
            {
                Log835.GetLog().ErrorMessage("Payee " + _payee.NPI + "'s Routing Number is invalid.\nCCD+ file will not be created.");
                return null;
            }

            // The order matters. The batch header and the addenda record bump the counters that
            // the control records print. The entry detail fills EntryDetail, which the addenda and
            // both control records read.
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateFileHeader());
            sb.Append("\r\n" + CreateBatchHeader());
            sb.Append("\r\n" + CreateEntryDetail());
            sb.Append("\r\n" + CreateAddendaRecord());
            sb.Append("\r\n" + CreateBatchControl());
            sb.Append("\r\n" + CreateFileControl());
            sb.Append("\r\n" + FinishCCD());
            
            return sb.ToString();
        }

        private string CreateFileHeader()
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[]
            {
                "1",            // 1- Record Type Code
                "01",           // 2- Priority Code
                FillOrTruncTo(" " + _company.BankName, 10),  // 3- Immediate destination
                new string(' ', 10),    // 4- Immediate Origin
                System.DateTime.Today.ToString("yyMMdd"),     // 5- File creation date
                System.DateTime.Now.ToString("HHmm"),       // 6- File creation time
                new string(' ', 1),            // 7- File Identification Modifier
                new string(' ', 3),            // 8- Record size (fixed)
                new string(' ', 2),            // 9- Bloking factor (fixed)
                new string(' ', 1),            // 10- Format Code (fixed)
                FillOrTruncTo(_tpName, 23),     // 11- Immediate destination name
                FillOrTruncTo(_company.Name, 23),   // 12- Immediata Origin Name
                new string('0', 8)              // 13- Reference code
            };
            
            foreach (string item in fields)
            {
                sb.Append(item);
            }
            return sb.ToString();
        }

        private string CreateFileControl()
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[]
            {
                "9",                                    // 1- Record Type Code
                ZeroFillLeft(_batchCount.ToString(), 6),      // 2- Batch Count
                ZeroFillLeft(1.ToString(), 6),      // Nº of blocks
                ZeroFillLeft(_addendaCount.ToString(), 8),    // Nº of entries + Addendas // Number of addenda will serve as proxy for number of entires
                FillOrTruncTo(GenerateEntryHash(new List<string>{ EntryDetail[2] }), 10),    // Entry Hash //Hash for all transactions
                ZeroFillLeft("000",12),                 // Total debit entry dollar amount //Debit amounts will always be stated as $0.00
                ZeroFillLeft(_amount, 12),          // Total credit entry dollar amount
                new string(' ', 39)                 // Reserved
            };
            foreach (string item in fields)
            {
                sb.Append(item);
            }
            

            return sb.ToString();
        }

        private string CreateBatchHeader()
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[13];
            
            // Must run before CreateBatchControl and CreateFileControl, since both print this
            // count. One call per file gives batch number 0000001.
            _batchCount++;

            fields[0] = "5"; //  1 - Record type code
            fields[1] = "220"; //  2 - Service class code
            fields[2] = FillOrTruncTo(_company.Name, 16); //  3 - Company name
            // Has no effect, because the line above already fixed the field at 16 characters.
            fields[2] = FillOrTruncTo(fields[2], 16);
            fields[3] = new string(' ', 20); //  4 - Company discretionary data
            // The EIN is prefixed with "1" to form the 10-character company identification. The
            // batch control repeats the same prefix.
            fields[4] = "1";
            fields[4] += FillOrTruncTo(_company.EIN, 9); //  5 - Company identification (EIN)
            fields[5] = "CCD"; //  6 - Standard Entry Class Code
            fields[6] = "HCCLAIMPMT"; //  7 - Company entry description
            fields[7] = _effectiveDate.ToString("MMddyy"); //  8 - Company descriptive date
            fields[8] = "0     "; //  9 - Effective Entry Date
            fields[9] = "   "; // 10 - Settlement date
			fields[10] = "1"; // 11 - Originator Status Code
            fields[11] = FillOrTruncTo(_company.RoutingNo, 8); // 12 - Routing number
            fields[12] = ZeroFillLeft(_batchCount.ToString(), 7); // 13 - Batch number

            foreach (string item in fields)
            {
                sb.Append(item);
            }
            return sb.ToString();
        }

        private string CreateBatchControl()
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[]
            {
                "8",                              // 1 - Service class record type  //Always 8
                "220",                            // 2 - Service class code
                ZeroFillLeft(_addendaCount.ToString(), 6),  // 3 - Entry + addendo count
                GenerateEntryHash(new List<string>{ EntryDetail[2] }),    // 4 - Entry hash //Based on EntryDetail RDFI number
                ZeroFillLeft("0", 12),        // 5 - Total debit amount //Always 0, the batch holds credits only
                ZeroFillLeft(_amount, 12),        // 6 - Total credit amount
				FillOrTruncTo("1"+_company.EIN, 10),      // 7 - Company identification    //Same as EIN from Batch Header
                new string(' ', 19),             // 8 - Message authentification code //Can be left empty
                new string(' ', 6),              // 9 - Reserved    //Reserved Block, leave empty
                FillOrTruncTo(_company.RoutingNo, 8), // 10 - Originating DFI identification    //Bank's routing number
                ZeroFillLeft(_batchCount.ToString(), 7)     // 11 - Batch number    //Same as Batch number from Batch Header
            };
            foreach (string item in fields)
            {
                sb.Append(item);
            }
            return sb.ToString();
        }

        private string CreateEntryDetail()
        {
            StringBuilder sb = new StringBuilder();
            // Kept as a field rather than a local because the addenda record and both control
            // records read items [2] and [10] after this method runs.
            EntryDetail = new string[11];
            EntryDetail[0] = "6"; //  1 - Record type code
            EntryDetail[1] = "22"; //  2 - Credits for Checking Accounts - Credists only for deposit into checking accounts
            // Pads the routing number to 8 characters. A 9-digit routing number is cut to its
            // first 8, and the 9th digit goes to the check digit field.
            EntryDetail[2] = ZeroFillLeft(_payee.RoutingNumber, 8); //  3 - RDFI identification
            EntryDetail[3] = GenerateCheckDigit(_payee.RoutingNumber);  //  4 - Check digit
            EntryDetail[4] = FillOrTruncTo(_payee.AccountNumber, 17); //  5 - DFI account number
            EntryDetail[5] = ZeroFillLeft(_amount, 10); // 6 - Amount
            EntryDetail[6] = new string(' ', 15); //  7 - Identification number
            EntryDetail[7] = FillOrTruncTo(_payee.Name, 22); //  8 - Receiving company name / Individual name
            EntryDetail[8] = new string(' ', 2);

            EntryDetail[9] = "1"; // 10 - Addenda record indicator
            EntryDetail[10] = new string(' ', 15); // 11 - Trace number
            
            

            foreach (string item in EntryDetail)
            {
                sb.Append(item);
            }
            return sb.ToString();
        }

        private string CreateAddendaRecord()
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[5];
            // Counted before use, so the first addenda gets sequence 0001. The control records
            // report this count as the entry count.
            _addendaCount++;
            fields[0] = "7"; //   1 - Record type code //Always 7
            fields[1] = "05"; //  2 - Addenda Type Code //Always 05 (Information Reporting)
            fields[2] = FillOrTruncTo(_trn, 80); //  3 - Payment Related information //TRN goes here
            fields[3] = ZeroFillLeft(_addendaCount.ToString(), 4); //  4 - addenda sequence number//Always 0001
            // Takes the last 7 characters of the 15-character trace number. This throws if
            // CreateEntryDetail has not run first.
            fields[4] = EntryDetail[10].Substring(EntryDetail[10].Length - 7); //  5 - Entry detail sequence
            foreach (string item in fields)
            {
                sb.Append(item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Pads the file with four lines of 94 nines after the file control record.
        /// </summary>
        private string FinishCCD()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append(new string('9',94) + "\r\n");
            sb.Append(new string('9',94) + "\r\n");
            sb.Append(new string('9',94) + "\r\n");
            sb.Append(new string('9',94) + "\r\n");

            return sb.ToString();
        }

        private string GenerateCheckDigit(string RoutingNumber)                // 4 - Check digit //Check Digit is the 9th digit of the routing number
        {
            return RoutingNumber.Substring(8);
        }

        /// <summary>
        /// Sums the RDFI numbers and keeps at most 10 digits. For example, "12345678" gives
        /// "0012345678". int.Parse throws on any non-digit character, including a space.
        /// </summary>
        private string GenerateEntryHash(List<string> EntryRDFIID)        // Entry hash
        {
            int hashNumber = 0;
            foreach (string num in EntryRDFIID)
            {
                hashNumber += int.Parse(num);
            }
            if (hashNumber.ToString().Length > 10)
            {
                return (hashNumber % 10000000000L).ToString();
            }
            return ZeroFillLeft(hashNumber.ToString(), 10);
        }

        /// <summary>
        /// Left-justifies and space-pads to exactly length characters, keeping the leftmost
        /// characters when too long. For example, ("AB", 4) gives "AB  " and ("ABCDEF", 4) gives
        /// "ABCD".
        /// </summary>
        private string FillOrTruncTo(string input, int length)
        {
            if (input.Length > length)
            {
                return input.Substring(0, length);
            }
            if (input.Length < length)
            {
                return input.PadRight(length, ' ');
            }
            return input;
        }

        /// <summary>
        /// Right-justifies and zero-pads. Longer input keeps its leftmost characters, so ("12", 5)
        /// gives "00012" and ("1234567", 5) gives "12345".
        /// </summary>
        private string ZeroFillLeft(string input, int length)
        {
            if (input.Length > length)
            {
                return input.Substring(0, length);
            }
            if (input.Length < length)
            {
                return input.PadLeft(length, '0');
            }
            return input;
        }

        /// <summary>
        /// Splits a positive number into its digits in order, so 905 gives {9,0,5}. Zero or a
        /// negative number gives an empty array.
        /// </summary>
        private int[] GetIntArray(int num)
        {
            List<int> listOfInts = new List<int>();
            while (num > 0)
            {
                listOfInts.Add(num % 10);
                num = num / 10;
            }
            listOfInts.Reverse();
            return listOfInts.ToArray();
        }

        public bool WriteToDefaultFile(string CCDString)
        {
            // Resolves FilePath through the out parameter. A false result leaves no file written
            // and Filename unset.
            if (!FileNames.DefaultOutbox.GetOutboxDir(Registry835.GetRegistryWrapper().RegistryValue("OutboxDir"), "CCD", _tp.EdiIdentification.EDINo, _tp, out FilePath))
                return false;

            Filename = FileNames.FileNaming.NameFile(_company, _tp, "CCD");

            CreateUtil.WriteTextInFile(FilePath + "\\" + Filename, CCDString);

            return true;
        }
    }



}
