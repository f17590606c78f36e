/*
 * Turns a two-character code into readable text in the form "facility - classification". The first
 * character picks the facility text, and it also picks which of three classification tables the
 * second character is looked up in: '7' uses the clinics table, '8' the special-facility table,
 * and any other character the general table. Invalid input yields an empty string.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.Classes
{
    public class UB04FacilityTypeCode
    {
        /// <summary>
        /// For example, "13" gives "Hospital - Outpatient". "79" gives "Clinic or Hospital Based
        /// ESRD Facility - " because the clinics table has no '9'. "91" gives " - Inpatient
        /// (Medicare Part A)".
        /// </summary>
        public static string GetExplanation(string code)
        {
            // The length check comes before indexing, so a code like "131" or "1" returns an empty
            // string.
            if (string.IsNullOrWhiteSpace(code) || code.Length != 2) return "";

            char facilityTypeCode = code[0];
            char billClassificationCode = code[1];

            // An unknown first character returns an empty string, whereas an unknown second
            // character still returns the facility text followed by " - ".
            if (!FacilityType.ContainsKey(facilityTypeCode)) return "";

            string facilityTypeExplanation = FacilityType[facilityTypeCode];
            string billClassificationExplanation;

            if (facilityTypeCode == '7')
            {
                billClassificationExplanation = BillClassificationClinics.TryGetValue(billClassificationCode, out var explanation) ? explanation : "";
            }
            else if (facilityTypeCode == '8')
            {
                billClassificationExplanation = BillClassificationSpecialFacilities.TryGetValue(billClassificationCode, out var explanation) ? explanation : "";
            }
            else
            {
                billClassificationExplanation = BillClassificationGeneral.TryGetValue(billClassificationCode, out var explanation) ? explanation : "";
            }

            return $"{facilityTypeExplanation} - {billClassificationExplanation}";
        }

        /// <summary>
        /// Keys run from '1' to '9'. The '9' entry is empty, so it passes the ContainsKey check but
        /// contributes no facility text.
        /// </summary>
        private static readonly Dictionary<char, string> FacilityType = new Dictionary<char, string>
        {
            { '1', "Hospital" },
            { '2', "Skilled Nursing Facility" },
            { '3', "Home Health" },
            { '4', "Religious Nonmedical (Hospital)" },
            { '5', "Religious Nonmedical (Extended Care) (Discontinued 10/1/2005)" },
            { '6', "Intermediate Care" },
            { '7', "Clinic or Hospital Based ESRD Facility" },
            { '8', "Special Facility or Hospital (CAH/ASC Surgery)" },
            { '9', "" }
        };

        private static readonly Dictionary<char, string> BillClassificationGeneral = new Dictionary<char, string>
        {
            { '1', "Inpatient (Medicare Part A)" },
            { '2', "Inpatient (Medicare Part B)" },
            { '3', "Outpatient" },
            { '4', "Other (Medicare Part B)" },
            { '5', "Intermediate Care - Level I" },
            { '6', "Intermediate Care - Level II" },
            { '7', "Sub-Acute Inpatient" },
            { '8', "Swing Beds" },
            { '9', "" }
        };

        /// <summary>
        /// Has no '9' key, so "79" finds no classification text.
        /// </summary>
        private static readonly Dictionary<char, string> BillClassificationClinics = new Dictionary<char, string>
        {
            { '1', "Rural Health Center (RHC)" },
            { '2', "Hospital Based or Independent Renal Dialysis Center" },
            { '3', "Other Rehabilitation Facility (ORF)" },
            { '4', "Comprehensive Outpatient Rehabilitation Facility (CORF)" },
            { '5', "Community Mental Health Center (CMHC)" },
            { '6', "Federally Qualified Health Center (FQHC)" },
            { '7', "" },
            { '8', "Other" },
        };

        /// <summary>
        /// The entries for '6' to '8' are empty, so those codes give the facility text followed by
        /// " - " and nothing after it.
        /// </summary>
        private static readonly Dictionary<char, string> BillClassificationSpecialFacilities = new Dictionary<char, string>
        {
            { '1', "Hospice (non-hospital based)" },
            { '2', "Hospice (hospital based)" },
            { '3', "Ambulatory Surgery Center" },
            { '4', "Free Standing Birthing Center" },
            { '5', "Critical Access Hospital (CAH)" },
            { '6', "" },
            { '7', "" },
            { '8', "" },
            { '9', "Other" },
        };
    }
}
