/*
 * Shows a borderless popup at a screen position the caller chooses, where the user picks a default
 * code for one named property and saves it to the registry. The three-argument constructor stores
 * the position and property name and gets the registry wrapper. Load puts the name in the label,
 * moves the form, fills the combo box with the codes allowed for that property and preselects any
 * stored default. Save reads the shared default entry as a dictionary, sets this property's value,
 * writes the whole entry back and closes. Errors in Load and Save are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HIPAAUtilities;
using ImportData = HIPAAUtilities.ImportData;
using HIPAAClaimPaymentMaster.Classes;

namespace HIPAAClaimPaymentMaster.DataImport
{
    public partial class frmFloatingBase : Form
    {
        #region Member Variables

        /// <summary>
        /// Registry wrapper that Load and Save both read through; only the three-argument
        /// constructor assigns it.
        /// </summary>
        readonly Classes.Registry835 _reg;
        /// <summary>
        /// Registry value name under which the defaults for every property are kept together, so
        /// saving one property has to carry the others along.
        /// </summary>
        private const string DEFAULT_KEY_VALUE = "DefaultkeyValue";

        /// <summary>
        /// Position applied in Load through SetDesktopLocation, which replaces the designer's
        /// CenterScreen start position.
        /// </summary>
        private int desiredStartLocationX;
        private int desiredStartLocationY;

        /// <summary>
        /// Property name passed in by the caller; its upper-cased form chooses the code list and is
        /// the dictionary key.
        /// </summary>
        string defaultPropertiesName;

        #endregion

        /// <summary>
        /// Builds the controls only; the position stays 0,0 and _reg is not assigned.
        /// </summary>
        public frmFloatingBase()
        {
            InitializeComponent();
        }

        public frmFloatingBase(int x, int y, string defaultPropertiesName)
            : this()
        {
            desiredStartLocationX = x;
            desiredStartLocationY = y;
            this.defaultPropertiesName = defaultPropertiesName;
            _reg = Classes.Registry835.GetRegistryWrapper();
        }

        private void frmFloatingBase_Load(object sender, EventArgs e)
        {
            try
            {
                // The label is set first because BindDeafaultValue and btnSave_Click take the
                // dictionary key from the label text, not from this field.
                this.lblDefaultProperties.Text = defaultPropertiesName;
                this.SetDesktopLocation(desiredStartLocationX, desiredStartLocationY);
                BindDeafaultValue();
            }
            catch (Exception ex)
            {
                // On failure the popup stays open, and the combo box may be empty or have nothing
                // selected.
                Classes.Log835.GetLog().ErrorMessage(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The entry is read again at save time, so changes made elsewhere since Load are
                // kept.
                var defaultValue = _reg.RegistryValue(DEFAULT_KEY_VALUE);
                // If this returns null, the else branch builds a new dictionary that holds only
                // this property.
                var defaultValueDictionary = ImportData.Common.ConvertElelemtToDict(defaultValue);
                if (defaultValueDictionary != null)
                {
                    if (defaultValueDictionary.ContainsKey(this.lblDefaultProperties.Text.ToUpper()))
                    {
                        // The value stored is what Field(" ", 1) takes from the combo text split
                        // on spaces, not necessarily the whole displayed item.
                        defaultValueDictionary[this.lblDefaultProperties.Text.ToUpper()] = cmDefaultValue.Text.Field(" ", 1);
                    }
                    else
                    {
                        defaultValueDictionary.Add(this.lblDefaultProperties.Text.ToUpper(), cmDefaultValue.Text.Field(" ", 1));
                    }
                }
                else
                {
                    defaultValueDictionary = new Dictionary<string, string>();
                    defaultValueDictionary.Add(this.lblDefaultProperties.Text.ToUpper(), cmDefaultValue.Text.Field(" ", 1));
                }
                // The whole dictionary is written back under the one key, so defaults for other
                // properties are kept.
                _reg.SetFieldInArray(DEFAULT_KEY_VALUE, ImportData.Common.ConvertDictionaryToString(defaultValueDictionary));

                // Close is reached only if the write succeeds; after an exception the popup stays
                // open so the user can retry or close it.
                Close();


            }
            catch (Exception ex)
            {
                Classes.Log835.GetLog().ErrorMessage(ex);
            }

        }

        /// <summary>
        /// Chooses the allowed codes from the upper-cased property name. Each case passes a
        /// space-separated code list and a source dictionary to FillComboBox. A name matching no
        /// case leaves the combo box unfilled. It then selects any stored default.
        /// </summary>
        private void BindDeafaultValue()
        {
            var refCode = Classes.Dictionaries835.REFCode;
            // Holds entries for a property whose choice does not come from a shared dictionary;
            // only the CORRECTEDINSUREDIDQUAL case adds one.
            var afterValue = new Dictionary<string, string>();

            string value = string.Empty;
            // Some names share a case; SENDINGBANKNOQUAL and RECEIVINGBANKNOQUAL both get "01 04"
            // from IdNumberQualifier. One source can also serve several cases with different
            // lists. For example, Dictionaries835.ID backs PATIENTIDQUAL, INSUREDIDQUAL and the
            // payer and subscriber qualifiers.
            switch (defaultPropertiesName.ToUpper())
            {
                case "PATIENTIDQUAL":
                    value = "34 HN II MI MR";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ID, value);
                    break;
                case "TRANSACTIONHANDLINGCODE":
                    value = "C D H I P U X";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.TransactionHandlingCode, value);
                    break;
                case "DEBITCREDIT":
                    value = "C D";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.Cards, value);
                    break;
                case "PAYMENTMETHOD":
                    value = "ACH BOP CHK FWT NON";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.PaymentMethod, value);
                    break;
                case "PAYMENTFORMAT":
                    value = "CCP CTX";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.PaymentFormatCode, value);
                    break;
                case "SENDINGBANKNOQUAL":
                case "RECEIVINGBANKNOQUAL":
                    value = "01 04";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.IdNumberQualifier, value);
                    break;
                case "RECEIVERACCOUNTNOQUAL":
                    value = "DA SG";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.AccountNumberQualifier, value);
                    break;
                case "PAYEEIDQUAL":
                    value = "FI XV XX";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.IdentificationCodeQualifier, value);
                    break;
                case "PAYEEOTHERID1QUAL":
                case "PAYEEOTHERID2QUAL":
                case "PAYEEOTHERID3QUAL":
                    value = "0B D3 PQ TJ";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.PayeeIdentificationQualifier, value);
                    break;
                case "REMITTANCEDELIVERYCODE":
                    value = "BM EM FT OL";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.RDMCode, value);
                    break;
                case "CLAIMSTATUS":
                    value = "1 2 3 4 19 20 21 22 23 25";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ClaimStatusCode, value);
                    break;
                case "INSURANCETYPE":
                    value = "12 13 14 16 17 AM CH DS HM LM MA MB MC OF TV VA WC ZZ";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.Filing, value);
                    break;
                case "ADJUSTMENTGROUP":
                    value = "CO OA PI PR";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.AdjustmentReasonGroup, value);
                    break;
                case "INSUREDIDQUAL":
                    value = "FI II MI";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ID, value);
                    break;
                case "CORRECTEDINSUREDIDQUAL":
                    afterValue.Add("C", "Insured’s Changed Unique Identification Number");
                    break;
                case "RENDERINGIDQUAL":
                case "RENDPROVOTHERIDQUAL1":
                case "RENDPROVOTHERIDQUAL2":
                    value = "OB 1A 1B 1C 1D 1G 1H 1J D3 G2 LU BD BS FI MC PC SL UP XX 1L 1W 28 6P 9A 9C BB CE EA F8 G1 G3 IG SY";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.REFCode, value);
                    break;
                case "CROSSOVERPAYERIDQUAL":
                case "CORRECTEDPAYERIDQUAL":
                    value = "AD FI NI PI PP XV";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ID, value);
                    break;
                case "OTHERSUBSCRIBERIDQUAL":
                    value = "AD FI NI PI PP XV";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ID, value);
                    break;
                case "CLAIMLINEAMTQUAL1":
                case "CLAIMLINEAMTQUAL2":
                case "AMTQUAL1":
                case "AMTQUAL2":
                    value = "AU B6 KH D8 DY F5 I NL T T2 ZK ZL ZM ZN ZO";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.AmountQualifier, value);
                    break;
                case "CLAIMLINEQTYQUAL1":
                case "CLAIMLINEQTYQUAL2":
                case "QTYQUAL1":
                case "QTYQUAL2":
                    value = "CA CD LA LE NE NR OU PS VS ZK ZL ZM ZN ZO";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.QuantityQualifier, value);
                    break;
                case "PROCEDURECODEQUAL":
                case "SUBMITTEDPROCEDURECODEQUAL":
                    value = "AD ER HC HP IV N4 N6 NU UI WK";
                    DictionariesMethods.FillComboBox(this.cmDefaultValue, Dictionaries835.ServiceID, value);
                    break;
            }

            // The custom entries are loaded after the switch, and only when a case has added some.
            if (afterValue.Any())
            {
                DictionariesMethods.FillComboBox(this.cmDefaultValue, afterValue);
            }


            // The same registry entry Save writes is looked up by the upper-cased label text. For
            // PAYMENTMETHOD, the key is "PAYMENTMETHOD".
            var defaultValue = _reg.RegistryValue(DEFAULT_KEY_VALUE);
            var defaultValueDictionary = ImportData.Common.ConvertElelemtToDict(defaultValue);
            if (defaultValueDictionary != null)
            {
                var value1 = ImportData.Common.GetValue(defaultValueDictionary, this.lblDefaultProperties.Text.ToUpper());
                // When no default is stored for this property, nothing is preselected. Otherwise
                // GetComboBoxIndex maps the stored code to an item index in the filled list.
                if (!string.IsNullOrEmpty(value1))
                {
                    this.cmDefaultValue.SelectedIndex = value1.GetComboBoxIndex(this.cmDefaultValue);
                }
            }


        }
    }
}
