/*
 * Loads code-set lookup tables into static dictionaries, attaches them to a menu, and picks which
 * facility table fits a claim. The constructor passes codesets.htm to its base and then fills
 * every static table through LoadDictionaryWithMenuItem. It then loads the procedure code set,
 * disposes ds, and builds the menu items. SetProcedureCodes works through the instance the
 * constructor stored. GetFacilityByClaimType runs small predicates over fields of a claim
 * DynamicArray and returns either FacilityTypes or PlaceOfService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DynamicArrayNamespace;
using HIPAAUtilities;

using CodeSets;

using HIPAAClaimMaster.Classes;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Each dictionary has 2 versions: an actual collection, and the name it's going to have in the menu
    /// </summary>
    class Dictionaries835 : DictionariesWithCodeSets
    {
        /// <summary>
        /// Each table is reassigned whenever a constructor finds the file. If the file is not
        /// found, the table keeps its earlier value, which is null at first.
        /// </summary>
        public static Dictionary<string, string> AccountNumberQualifier;
        public static Dictionary<string, string> AdjustmentReason;
        public static Dictionary<string, string> AdjustmentReasonCode;
        public static Dictionary<string, string> AdjustmentReasonGroup;
        public static Dictionary<string, string> AmountQualifier;
        public static Dictionary<string, string> Cards;
        public static Dictionary<string, string> ClaimStatusCode;
        public static Dictionary<string, string> ClaimStatusCategoryCode;
        public static Dictionary<string, string> CommCode;
        public static Dictionary<string, string> CompositeIdentificationQualifier;
        public static Dictionary<string, string> DateQualifier;
        public static Dictionary<string, string> EntityCode;
        public static Dictionary<string, string> Facility;
        public static Dictionary<string, string> FacilityTypes;
        public static Dictionary<string, string> Filing;
        public static Dictionary<string, string> Frequency;
        public static Dictionary<string, string> GenderCode;
        public static Dictionary<string, string> ID;
        public static Dictionary<string, string> IdNumberQualifier;
        public static Dictionary<string, string> IdentificationCodeQualifier;
        public static Dictionary<string, string> PayeeIdentificationQualifier;
        public static Dictionary<string, string> PaymentMethod;
        public static Dictionary<string, string> PaymentFormatCode;
        public static Dictionary<string, string> PlaceOfService;
        public static Dictionary<string, string> QuantityQualifier;
        public static Dictionary<string, string> RDMCode;
        public static Dictionary<string, string> REFCode;
        public static Dictionary<string, string> RemarkCodes;
        public static Dictionary<string, string> ServiceID;
        public static Dictionary<string, string> Status;
        public static Dictionary<string, string> TransType;
        public static Dictionary<string, string> TransactionHandlingCode;

        /// <summary>
        /// Set only by SetProcedureCodes, from a table name that can vary per call.
        /// </summary>
        public static Codeset ProcedureCodes;

        /// <summary>
        /// Lets the static SetProcedureCodes call the instance's LoadDictionaryWithMenuItem, so a
        /// constructor must have found the file before SetProcedureCodes is called.
        /// </summary>
        private static Dictionaries835 _itemDict;

        public Dictionaries835(ToolStripMenuItem parentMenuItem) :
            base(Log835.GetLog(),"codesets.htm", true)
        {
            // Without the file, no table is loaded and _itemDict is left as it was.
            if (!foundFile)
                return;

            _itemDict = this;

            // A new menu list is created only when a parent menu item is given; otherwise the list
            // is left as the base set it.
            if (parentMenuItem != null) //prevent it from loading menu items
                _menuItemsNames = new List<ToolStripMenuItem>();


            AdjustmentReason = LoadDictionaryWithMenuItem("AdjustmentReason");
            AdjustmentReasonCode = LoadDictionaryWithMenuItem("AdjustmentReasonCode");
            AdjustmentReasonGroup = LoadDictionaryWithMenuItem("AdjustmentReasonGroup");
            AmountQualifier = LoadDictionaryWithMenuItem("AmountQualifier");
            Cards = LoadDictionaryWithMenuItem("Cards");
            ClaimStatusCode = LoadDictionaryWithMenuItem("ClaimStatusCode");
            ClaimStatusCategoryCode = LoadDictionaryWithMenuItem("ClaimStatusCategoryCode");
            CommCode = LoadDictionaryWithMenuItem("CommCode");
            DateQualifier = LoadDictionaryWithMenuItem("DateQualifier");
            EntityCode = LoadDictionaryWithMenuItem("EntityCode");
            Facility = LoadDictionaryWithMenuItem("Facility");
            FacilityTypes = LoadDictionaryWithMenuItem("FacilityTypes");
            Filing = LoadDictionaryWithMenuItem("Filing");
            Frequency = LoadDictionaryWithMenuItem("Frequency");
            GenderCode = LoadDictionaryWithMenuItem("GenderCode");
            ID = LoadDictionaryWithMenuItem("ID");
            PaymentMethod = LoadDictionaryWithMenuItem("PaymentMethod");
            PlaceOfService = LoadDictionaryWithMenuItem("PlaceOfService");
            PayeeIdentificationQualifier = LoadDictionaryWithMenuItem("PayeeIdentificationQualifier");
            QuantityQualifier = LoadDictionaryWithMenuItem("QuantityQualifier");
            RDMCode = LoadDictionaryWithMenuItem("RDMCode");
            REFCode = LoadDictionaryWithMenuItem("REFCode");
            RemarkCodes = LoadDictionaryWithMenuItem("RemarkCodes");
            ServiceID = LoadDictionaryWithMenuItem("ServiceID");
            Status = LoadDictionaryWithMenuItem("Status");
            TransType = LoadDictionaryWithMenuItem("TransType");
            TransactionHandlingCode = LoadDictionaryWithMenuItem("TransactionHandlingCode");
            PaymentFormatCode = LoadDictionaryWithMenuItem("PaymentFormatCode");
            IdNumberQualifier = LoadDictionaryWithMenuItem("IdNumberQualifier");
            AccountNumberQualifier = LoadDictionaryWithMenuItem("AccountNumberQualifier");
            IdentificationCodeQualifier = LoadDictionaryWithMenuItem("IdentificationCodeQualifier");
            CompositeIdentificationQualifier = LoadDictionaryWithMenuItem("CompositeIdentificationQualifier");

            // Runs after the tables above and before ds is disposed, because it loads through the
            // same instance.
            SetProcedureCodes();


            if (ds != null)
            {
                ds.Dispose();
                ds = null;
            }

            // Menu items are built last, after every load call has registered its item.
            SetMenuItems(parentMenuItem);
        }

        /// <summary>
        /// Chains with a null parent, so the tables load without creating a menu list.
        /// </summary>
        public Dictionaries835() : this(null)
        {

        }

        public static void SetProcedureCodes(string tableNameToSet = "")
        {
            RegistryWrapper reg = RegistryWrapper.GetAltRegistryWrapper();

            string tableName;

            // The table name comes from the argument, else the CodeTable registry value, else
            // ProcedureCodes. The click handler reads the static ProcedureCodes when clicked, so
            // it shows the set loaded most recently.
            if (tableNameToSet != "")
                tableName = tableNameToSet;
            else
                tableName = (reg["CodeTable"] != null) ? reg["CodeTable"].ToString() : "ProcedureCodes";

            //Sets the codeset menu items into the menu strip.
            ProcedureCodes = _itemDict.LoadDictionaryWithMenuItem(tableName, "Procedure Codes", () => MenuCodesClicked(ProcedureCodes));

            // Set to ProcedureCodes even when a different table was loaded above.
            ProcedureCodes.DefaultTableName = "ProcedureCodes";

            // Column names come from the alternate registry and fall back to CODE and DESCRIPTION
            // when the setting is empty.
            string codeField = reg.RegistryValue("CodeField");

            if (codeField == "")
                codeField = "CODE";

            string descriptionField = reg.RegistryValue("CodeDescription");

            if (descriptionField == "")
                descriptionField = "DESCRIPTION";

            ProcedureCodes.SetFields(codeField, descriptionField);
        }

        public static void MenuCodesClicked(Codeset codes)
        {

            // Opens the code form modally. Any exception is logged through the shared log instead
            // of reaching the menu click.
            try
            {
                var frm = new FrmProcedureCodes(codes, DictionariesUtil._log);
                frm.ShowDialog();


            }
            catch (Exception ex)
            {
                DictionariesUtil._log.ErrorMessage(ex);
            }
        }






        /// <summary>
        /// Returns the FacilityTypeCode dictionary rather than the place of service dictionary if
        /// any of the relevant segments or loops are present.
        /// </summary>
        /// <param name="claim"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetFacilityByClaimType(DynamicArray claim)
        {
            // Checks run in order, and the first hit returns FacilityTypes; the place code decides
            // only when none applies.
            if (HasDRG(claim)) return FacilityTypes;
            if (HasMIA(claim)) return FacilityTypes;
            if (HasAnyRevenueCode(claim)) return FacilityTypes;
            if (HasMOA(claim)) return FacilityTypes;
            if (HasTS3(claim)) return FacilityTypes;

            // Reads the first subvalue of the first value in field 70. HP, RB, NU or WK select
            // FacilityTypes, and a blank or any other code falls through to PlaceOfService.
            string place = claim.TextValue(70, 1, 1, 1).StringValue;
            if (!string.IsNullOrWhiteSpace(place))
            {
                if (place == "HP" || place == "RB" ||
                    place == "NU" || place == "WK")
                    return FacilityTypes;
            }

            return PlaceOfService;

        }

        private static bool HasDRG(DynamicArray D835)
        {
            // True when value 11 of field 33 is non-blank.
            return !string.IsNullOrWhiteSpace(D835.Value(33, 11).StringValue);
        }

        private static bool HasMIA(DynamicArray D835)
        {
            // The count test runs first, so value 1 is read only when field 55 holds a value.
            // HasMOA and HasTS3 follow the same pattern for fields 56 and 31.
            return D835.Field(55).count > 0 &&
                   !string.IsNullOrWhiteSpace(D835.Value(55, 1).StringValue);
        }

        private static bool HasMOA(DynamicArray D835)
        {
            return D835.Field(56).count > 0 &&
                   !string.IsNullOrWhiteSpace(D835.Value(56, 1).StringValue);
        }

        private static bool HasTS3(DynamicArray D835)
        {
            return D835.Field(31).count > 0 &&
                   !string.IsNullOrWhiteSpace(D835.Value(31, 1).StringValue);
        }

        private static bool HasAnyRevenueCode(DynamicArray D835)
        {
            var count = D835.Field(70).count;
            // Checks subvalue 4 of each value in field 70 and stops at the first that looks like a
            // revenue code; an empty field returns false.
            for (int i = 1; i <= count; i++)
            {

                if (LooksLikeRevenueCode(D835.SubValue(70, i, 4).StringValue)) return true;
            }
            return false;
        }

        /// <summary>
        ///  Better than isnumeric.  Looks for string consisting solely of 3-4 digits(not attempting to validate against entire list of RCs)
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static bool LooksLikeRevenueCode(string s)
        {
            // Blank input fails; otherwise the trimmed text must be 3 or 4 digits. Example: " 0450
            // " passes, while "45" and "04A0" fail. char.IsDigit also accepts Unicode decimal
            // digits beyond 0-9.
            if (string.IsNullOrWhiteSpace(s)) return false;
            s = s.Trim();
            if (s.Length < 3 || s.Length > 4) return false;
            for (int i = 0; i < s.Length; i++)
            {
                if (!char.IsDigit(s[i])) return false;
            }
            return true;
        }

    }
}
