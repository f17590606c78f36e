/*
 * Builds a setup form where the user picks which 835 remittance fields go into a spreadsheet
 * export, in which file format, and whether the export uses one sheet or several. On load it fills
 * six checkbox trees (payment, claims, claim lines, and claim-, provider- and line-level
 * adjustments) through the SQLSetupUtil helpers. It then re-checks the selections saved in
 * Registry835, forces every node shown in red to be checked, and restores the saved format and
 * sheet-type options. Every user change sets a dirty flag that enables the save button. Saving
 * first validates the red required nodes, then writes one array per tree plus the format and
 * sheet-type values back through the same registry keys that loading reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DynamicArrayNamespace;

using HIPAAUtilities;
using HIPAAUtilities.Database;
using HIPAABase.Messages;
using HIPAAClaimPaymentMaster.Classes;

namespace HIPAAClaimPaymentMaster.DataImport
{
    public class Frm835ExportSetup : System.Windows.Forms.Form
    {
        private DynamicArray paymentNodes;
        private DynamicArray claimsNodes;
        private DynamicArray claimLinesNodes;
        /// <summary>
        /// Registry wrapper shared by the load path (CheckSelectedFields, CheckFormat,
        /// CheckSheetType) and the save path (cmdSaveFields_Click, FormatInRegistry,
        /// TypeInRegistry); both sides must use identical key names or saved settings will not be
        /// restored.
        /// </summary>
        private readonly Registry835 _reg;
        /// <summary>
        /// Backing field for Dirty; write through the property instead so the save button's Enabled
        /// state stays in step.
        /// </summary>
        private bool _dirty;
        private TreeViewSelectedField treeViewSelectedField;
        private System.ComponentModel.IContainer components = null;

        #region Properties
        /// <summary>
        /// Unsaved-changes flag whose setter also drives cmdSaveFields.Enabled, so the button is
        /// clickable exactly when Dirty was last set to true.
        /// </summary>
        private bool Dirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
                // This coupling is the only thing that enables the save button; the designer
                // creates it disabled.
                this.cmdSaveFields.Enabled = _dirty;
            }
        }
        #endregion

        #region Constructor

        public Frm835ExportSetup()
        {
            // The wrapper is fetched before InitializeComponent, so it already exists when the
            // Load event later reads from it.
            _reg = Registry835.GetRegistryWrapper();
            InitializeComponent();
            treeViewSelectedField = new TreeViewSelectedField();
        }
        #endregion
        /// <summary>
        /// Load handler; the order matters because each later step works on nodes and options
        /// created or restored by the earlier ones.
        /// </summary>
        private void Frm835ExportSetup_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Builds all six trees and applies the saved selections before any required-field
                // pass, because checking a node needs the node to exist.
                FillTreeViewAndCheck();

                // Runs after the saved selections are applied, so a required field ends up checked
                // even when the stored configuration left it out; the claim-lines tree and the
                // three adjustment trees get no forced pass here.
                SelectAllRequiredFieldsInTree(tvwPayment);
                SelectAllRequiredFieldsInTree(tvwClaims);
                SelectAllRequiredFieldsInTree(tvwClaimLines);
                // Setting an option's Checked raises its CheckedChanged handler, which sets Dirty
                // and updates the sheet-type group, so restoring a saved csv format also disables
                // the sheet-type choice.
                CheckFormat();
                CheckSheetType();

                // All the programmatic checks above fired AfterCheck and CheckedChanged handlers
                // that set Dirty to true; resetting it here leaves the save button disabled until
                // the user really changes something.
                Dirty = false;
            }
            catch (Exception ex)
            {
                // Any failure during setup is only logged; the form stays open with whatever trees
                // and options had been filled before the exception.
                HIPAAClaimPaymentMaster.Classes.Log835.GetLog().ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Every Fill method clears its tree first, so calling this again rebuilds the trees from
        /// scratch and then reapplies the saved selections, discarding unsaved user checks.
        /// </summary>
        private void FillTreeViewAndCheck()
        {
            FillTreeViewPayment();
            FillTreeViewClaims();
            FillTreeViewLines();
            FillTreeViewClaimAdjustments();
            FillTreeViewPLB();
            FillTreeViewLineAdjustments();
            // Must come last: the saved field lists can only be matched against nodes once all six
            // trees are populated.
            CheckSelectedFields();
        }

        /// <summary>
        /// Each registry key here pairs with the SetFieldInArray call for the same tree in
        /// cmdSaveFields_Click; renaming one side without the other breaks the round trip.
        /// </summary>
        private void CheckSelectedFields()
        {
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "PaymentNodesFieldsExport", tvwPayment);
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimNodesFieldsExport", tvwClaims);
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimLinesNodesFieldsExport", tvwClaimLines);
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimLevelAdjustment", tvwClaimAdjustments);
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ProviderLevelAdjustment", tvwProviderAdjustments);
            SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "LineLevelAdjustment", tvwLineAdjustments);
        }

        #region Fill Tree

        /// <summary>
        /// Builds the payment tree as top-level group nodes with field nodes beneath them; it is
        /// two levels deep, which is as far as the required-field helpers in this form look.
        /// </summary>
        private void FillTreeViewPayment()
        {
            // Layout is suspended while the tree is rebuilt, so the control does not redraw after
            // each of the many node additions.
            this.tvwPayment.SuspendLayout();
            // Clearing first makes the method repeatable; without it a second call would append a
            // duplicate set of groups.
            this.tvwPayment.Nodes.Clear();

            // TreeNodeCollection.Add(key, text) gives the node a Name used for key lookups and a
            // separate display Text, here both the same.
            TreeNode nodeFileLevelData = tvwPayment.Nodes.Add("File Level Data", "File Level Data");

            SQLSetupUtil.AddNode(nodeFileLevelData, "TradingPartnerID", false);
            SQLSetupUtil.AddNode(nodeFileLevelData, "EDIFileName", false);
            SQLSetupUtil.AddNode(nodeFileLevelData, "FileDate", false);
            SQLSetupUtil.AddNode(nodeFileLevelData, "FileTime", false);
            SQLSetupUtil.AddNode(nodeFileLevelData, "LoadDate", false);
            SQLSetupUtil.AddNode(nodeFileLevelData, "LoadTime", false);

            // Unlike AddNode, this helper is handed the TreeView itself and returns the group node
            // it adds, which then becomes the parent for the optional fields below.
            TreeNode paymentNodeAdditional = SQLSetupUtil.AddNodeOptional(tvwPayment, "AddiFileData", "Additional File Level Data");

            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "AuthInfoType");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "AuthInfo");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "SecurityInfoType");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "SecurityInfo");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "InterchangeReceiverIDType");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "InterchangeReceiverID");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "InterchangeDate");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "InterchangeTime");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "InterchangeControlNo");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "AckRequested");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "AppSenderCode");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "AppRecieverCode");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "GroupControlNo");
            SQLSetupUtil.AddNodeOptional(paymentNodeAdditional, "TransactionSetControlNo");

            // The display text carries the segment name while the key stays short, the same
            // key/label split that the later groups use.
            TreeNode nodeFinancialInfo = tvwPayment.Nodes.Add("FinancialData", "FinancialData (BPR Segment)");
            SQLSetupUtil.AddNode(nodeFinancialInfo, "TransactionHandlingCode", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "PaymentAmount", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "DebitCredit", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "PaymentMethod", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "PaymentFormat", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "SendingBankNoQual", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "SendingBankNo", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "SenderAccountNo", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "PayerID", "PayerID", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "PayerDivision", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "ReceivingBankNoQual", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "ReceivingBankNo", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "ReceiverAccountNoQual", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "ReceiverAccountNo", false);
            SQLSetupUtil.AddNode(nodeFinancialInfo, "EffectiveDate", false);

            TreeNode nodeTransactionSetData = tvwPayment.Nodes.Add("TransactionSetData", "Transaction Set Data");
            SQLSetupUtil.AddNode(nodeTransactionSetData, "CheckNumber", "CheckNumber or EFT Number", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "TRNPayerID", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "SupplementalCode", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "CurrencyCode", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "ReceiverID", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "LocalVersionID", false);
            SQLSetupUtil.AddNode(nodeTransactionSetData, "ProductionDate", false);

            TreeNode nodePayer = tvwPayment.Nodes.Add("Payer", "Payer Information");
            SQLSetupUtil.AddNode(nodePayer, "PayerName", false);
            SQLSetupUtil.AddNode(nodePayer, "PlanID", "PlanID or Payer ID", false);

            SQLSetupUtil.AddNode(nodePayer, "PayerAddress1", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerAddress2", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerCity", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerState", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerZip", "PayerZip", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerIDNumber", "PayerIDNumber", false);
            SQLSetupUtil.AddNode(nodePayer, "SubmitterID", "SubmitterID", false);
            SQLSetupUtil.AddNode(nodePayer, "HIN", "HIN", false);
            SQLSetupUtil.AddNode(nodePayer, "NAIC", "NAIC", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerContact", "PayerContact", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerTelefon", "PayerTelefon", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerFax", "PayerFax", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerEmail", "PayerEmail", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerTechnicalContact", "PayerTechnicalContact", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerTechnicalTelefon", "PayerTechnicalTelefon", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerTechnicalWebsite", "PayerTechnicalWebsite", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerTechnicalEmail", "PayerTechnicalEmail", false);
            SQLSetupUtil.AddNode(nodePayer, "PayerWebsite", "PayerWebsite", false);

            TreeNode nodePayee = tvwPayment.Nodes.Add("Payee", "Payee Information");
            SQLSetupUtil.AddNode(nodePayee, "PayeeName", "PayeeName", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeIDQual", "PayeeIDQual", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeID", "PayeeID", false);

            SQLSetupUtil.AddNode(nodePayee, "PayeeAddress1", "PayeeAddress1", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeAddress2", "PayeeAddress2", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeCity", "PayeeCity", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeState", "PayeeState", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeZip", "PayeeZip", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID1Qual", "PayeeOtherID1Qual", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID1", "PayeeOtherID1", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID2Qual", "PayeeOtherID2Qual", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID2", "PayeeOtherID2", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID3Qual", "PayeeOtherID3Qual", false);
            SQLSetupUtil.AddNode(nodePayee, "PayeeOtherID3", "PayeeOtherID3", false);
            SQLSetupUtil.AddNode(nodePayee, "RemittanceDeliveryCode", "RemittanceDeliveryCode", false);
            SQLSetupUtil.AddNode(nodePayee, "RemittanceDeliveryContact", "RemittanceDeliveryContact", false);
            SQLSetupUtil.AddNode(nodePayee, "RemittanceDeliveryCommNumber", "RemittanceDeliveryCommNumber", false);

            TreeNode nodeSummary = tvwPayment.Nodes.Add("Summary", "Summary Information");
            SQLSetupUtil.AddNode(nodeSummary, "ProviderID", "ProviderID", false);
            SQLSetupUtil.AddNode(nodeSummary, "FacilityTypeCode", "FacilityTypeCode", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalClaimCount", "TotalClaimCount", false);
            SQLSetupUtil.AddNode(nodeSummary, "FiscalPeriodEndDate", "FiscalPeriodEndDate", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalClaimChargeAmount", "TotalClaimChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalCoveredChargeAmount", "TotalCoveredChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalNoncoveredChargeAmount", "TotalNoncoveredChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalDeniedChargeAmount", "TotalDeniedChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalProviderPaymentAmount", "TotalProviderPaymentAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalInterestAmount", "TotalInterestAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalContractualAdjustmentAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalGrammRudmanReductionAmount", "TotalGrammRudmanReductionAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalMSPPayerAmount", "TotalMSPPayerAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalBloodDeductibleAmount", "TotalBloodDeductibleAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalNonLabChargeAmount", "TotalNonLabChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalCoinsuranceAmount", "TotalCoinsuranceAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalHCPCSReportedChargeAmount", "TotalHCPCSReportedChargeAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalHCPCSPayableAmount", "TotalHCPCSPayableAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalDeductibleAmount", "TotalDeductibleAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalProfessionalComponentAmount", "TotalProfessionalComponentAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalMSPPatientLiabilityMetAmount", "TotalMSPPatientLiabilityMetAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalPatientReimbursementAmount", "TotalPatientReimbursementAmount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalPIPClaimCount", "TotalPIPClaimCount", false);
            SQLSetupUtil.AddNode(nodeSummary, "TotalPIPAdjustmentAmount", "TotalPIPAdjustmentAmount", false);

            TreeNode nodeSummarySuppl = tvwPayment.Nodes.Add("SupplSummary", "Supplemental Summary Information");
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalDRGAmount", "TotalDRGAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalFederalSpecificAmount", "TotalFederalSpecificAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalHospitalSpecificAmount", "TotalHospitalSpecificAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalDisproportionateShareAmount", "TotalDisproportionateShareAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalCapitalAmount", "TotalCapitalAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalIndirectMedicalEducationAmount", "TotalIndirectMedicalEducationAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalOutlierDayCount", "TotalOutlierDayCount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalDayOutlierAmount", "TotalDayOutlierAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalCostOutlierAmount", "TotalCostOutlierAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "AverageDRGLengthofStay", "AverageDRGLengthofStay", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalDischargeCount", "TotalDischargeCount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalCostReportDayCount", "TotalCostReportDayCount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalCoveredDayCount", "TotalCoveredDayCount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalNoncoveredDayCount", "TotalNoncoveredDayCount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalMSPPassThroughAmount", "TotalMSPPassThroughAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "AverageDRGweight", "AverageDRGweight", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalPPSCapitalFSPDRGAmount", "TotalPPSCapitalFSPDRGAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalPPSCapitalHSPDRGAmount", "TotalPPSCapitalHSPDRGAmount", false);
            SQLSetupUtil.AddNode(nodeSummarySuppl, "TotalPPSDSHDRGAmount", "TotalPPSDSHDRGAmount", false);

            // ResumeLayout(false) followed by PerformLayout applies the deferred layout once,
            // after all nodes are in place.
            this.tvwPayment.ResumeLayout(false);
            this.tvwPayment.PerformLayout();

            // Nodes[0] is always the File Level Data group added above, so this index cannot be
            // out of range.
            this.tvwPayment.SelectedNode = this.tvwPayment.Nodes[0];
        }

        /// <summary>
        /// Builds the claims tree; some leaves are added directly with Nodes.Add and others through
        /// SQLSetupUtil.AddNode, but all of them sit exactly one level below a top-level group.
        /// </summary>
        private void FillTreeViewClaims()
        {
            this.tvwClaims.SuspendLayout();
            this.tvwClaims.Nodes.Clear();

            // The group key "Statistics" differs from its display text "Statistics (TS3)"; the
            // group's Name is what any key-based lookup sees.
            TreeNode nodeClaimSummary = tvwClaims.Nodes.Add("Statistics", "Statistics (TS3)");
            nodeClaimSummary.Nodes.Add("ProviderID", "ProviderID");
            nodeClaimSummary.Nodes.Add("FacilityType", "FacilityType");
            nodeClaimSummary.Nodes.Add("FiscalPeriodDate", "FiscalPeriodDate");
            nodeClaimSummary.Nodes.Add("ClaimCount", "ClaimCount");
            nodeClaimSummary.Nodes.Add("PositionInSummary", "PositionInSummary");
            nodeClaimSummary.Nodes.Add("TotalCharges", "TotalCharges");

            TreeNode nodeClaimData = tvwClaims.Nodes.Add("ClaimData", "Claim Data");

            // ClaimID is the only node in this tree passed to SetRequired. The required checks in
            // this form key on a red ForeColor, so the claims tree cannot be saved while a red
            // child like this is unchecked.
            SQLSetupUtil.SetRequired(nodeClaimData.Nodes.Add("ClaimID", "ClaimID"));
            nodeClaimData.Nodes.Add("ClaimPositionInFile", "ClaimPositionInFile");
            nodeClaimData.Nodes.Add("ClaimStatus", "ClaimStatus");
            nodeClaimData.Nodes.Add("ClaimAmount", "ClaimAmount");
            nodeClaimData.Nodes.Add("ClaimPaid", "ClaimPaid");
            nodeClaimData.Nodes.Add("PatientResponsibility", "PatientResponsibility");
            nodeClaimData.Nodes.Add("InsuranceType", "InsuranceType");
            nodeClaimData.Nodes.Add("PayersClaimID", "PayersClaimID");
            nodeClaimData.Nodes.Add("FacilityTypeCode", "FacilityTypeCode");
            SQLSetupUtil.AddNode(nodeClaimData, "ClaimFrequency", false);
            SQLSetupUtil.AddNode(nodeClaimData, "DRGCode", false);
            SQLSetupUtil.AddNode(nodeClaimData, "DRGWeight", false);
            SQLSetupUtil.AddNode(nodeClaimData, "DischargeFraction", false);

            // Group keys such as "REF", "AMT" and "QTY" also appear in the claim-lines tree; that
            // causes no clash, because each tree has its own node collection and its own registry
            // key.
            TreeNode nodeClaimNoteRef = tvwClaims.Nodes.Add("REF", "REF");
            nodeClaimNoteRef.Nodes.Add("MemberID", "MemberID");
            nodeClaimNoteRef.Nodes.Add("SSN", "SSN");
            nodeClaimNoteRef.Nodes.Add("PolicyNumber", "PolicyNumber");
            nodeClaimNoteRef.Nodes.Add("GroupNumber", "GroupNumber");
            nodeClaimNoteRef.Nodes.Add("PriorAuthNum", "PriorAuthNum");
            nodeClaimNoteRef.Nodes.Add("PreDeterminationNum", "PreDeterminationNum");
            nodeClaimNoteRef.Nodes.Add("RepricedClaimNum", "RepricedClaimNum");
            nodeClaimNoteRef.Nodes.Add("AuthorizationNum", "AuthorizationNum");
            nodeClaimNoteRef.Nodes.Add("ClassofContract", "ClassofContract");
            nodeClaimNoteRef.Nodes.Add("MedicalRecordNum", "MedicalRecordNum");
            nodeClaimNoteRef.Nodes.Add("OrigRefNo", "OrigRefNo");
            SQLSetupUtil.AddNode(nodeClaimNoteRef, "EmployerID", false);
            SQLSetupUtil.AddNode(nodeClaimNoteRef, "OtherInsuredGroupNo", false);
            SQLSetupUtil.AddNode(nodeClaimNoteRef, "AdjRepricedClaimReferenceNo", false);

            TreeNode nodeClaimDate = tvwClaims.Nodes.Add("DTM", "DTM");
            nodeClaimDate.Nodes.Add("ReceivedDate", "ReceivedDate");
            nodeClaimDate.Nodes.Add("StatementBegin", "StatementBegin");
            nodeClaimDate.Nodes.Add("StatementEnd", "StatementEnd");
            nodeClaimDate.Nodes.Add("ExpirationDate", "ExpirationDate");

            TreeNode nodePer = tvwClaims.Nodes.Add("PER", "PER");
            SQLSetupUtil.AddNode(nodePer , "ClaimOfficeContact", false);
            SQLSetupUtil.AddNode(nodePer , "ClaimOfficePhone", false);
            SQLSetupUtil.AddNode(nodePer , "ClaimOfficeExt", false);
            SQLSetupUtil.AddNode(nodePer , "ClaimOfficeFax", false);
            SQLSetupUtil.AddNode(nodePer , "ClaimOfficeEmail", false);

            TreeNode nodeClaimAmount = tvwClaims.Nodes.Add("AMT", "AMT");
            SQLSetupUtil.AddNode(nodeClaimAmount , "CoverageAmount", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "PatientPaid", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "DiscountAmount", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "Tax", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "AMTQual1", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "AMT1", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "AMTQual2", false);
            SQLSetupUtil.AddNode(nodeClaimAmount , "AMT2", false);
            
            TreeNode nodeClaimQty = tvwClaims.Nodes.Add("QTY", "QTY");
            SQLSetupUtil.AddNode(nodeClaimQty, "QTYQual1", false);
            SQLSetupUtil.AddNode(nodeClaimQty, "QTY1", false);
            SQLSetupUtil.AddNode(nodeClaimQty, "QTYQual2", false);
            SQLSetupUtil.AddNode(nodeClaimQty, "QTY2", false);

            TreeNode nodeMIA = tvwClaims.Nodes.Add("MIAGroup", "MIA");

            SQLSetupUtil.AddNode(nodeMIA, "CoveredDaysOrVisitsCount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSOperatingOutlierAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "LifetimePsychiatricDaysCount", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "MIA_ClaimPaymentRemarkCode1", false);
            SQLSetupUtil.AddNode(nodeMIA, "MIA_ClaimPaymentRemarkCode2", false);
            SQLSetupUtil.AddNode(nodeMIA, "MIA_ClaimPaymentRemarkCode3", false);
            SQLSetupUtil.AddNode(nodeMIA, "MIA_ClaimPaymentRemarkCode4", false);
            SQLSetupUtil.AddNode(nodeMIA, "MIA_ClaimPaymentRemarkCode5", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimDisproportionateShareAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimMSPPassthroughAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimPPSCapitalAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSCapitalFSPDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSCapitalHSPDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSCapitalDSHDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "OldCapitalAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSCapitalIMEamount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSOperatingHospitalSpecificDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "CostReportDayCount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSOperatingFederalSpecificDRGAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimPPSCapitalOutlierAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "ClaimIndirectTeachingAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "NonpayableProfessionalComponentAmount", false);
            SQLSetupUtil.AddNode(nodeMIA, "PPSCapitalExceptionAmount", false);

            // The composite MIA node sits after the individual MIA fields under the same group;
            // checking the group through the user cascade also checks it.
            SQLSetupUtil.AddNodeOptional(nodeMIA, "MIA", "MIA (composite)");

            TreeNode nodeMOA = tvwClaims.Nodes.Add("MOAGroup", "MOA");

            SQLSetupUtil.AddNode(nodeMOA, "ReimbursementRate", false);
            SQLSetupUtil.AddNode(nodeMOA, "ClaimHCPCSPayableAmount", false);
            SQLSetupUtil.AddNode(nodeMOA, "MOA_ClaimPaymentRemarkCode1", false);
            SQLSetupUtil.AddNode(nodeMOA, "MOA_ClaimPaymentRemarkCode2", false);
            SQLSetupUtil.AddNode(nodeMOA, "MOA_ClaimPaymentRemarkCode3", false);
            SQLSetupUtil.AddNode(nodeMOA, "MOA_ClaimPaymentRemarkCode4", false);
            SQLSetupUtil.AddNode(nodeMOA, "MOA_ClaimPaymentRemarkCode5", false);
            SQLSetupUtil.AddNode(nodeMOA, "ClaimESRDPaymentAmount", false);
            SQLSetupUtil.AddNode(nodeMOA, "NonpayableProfComponentAmount", false);

            // The MOA composite follows the same pattern as the MIA one: one optional node placed
            // after the single MOA fields.
            SQLSetupUtil.AddNodeOptional(nodeMOA, "MOA", "MOA (composite)");

            TreeNode nodePatientName = tvwClaims.Nodes.Add("Patient", "Patient");
            nodePatientName.Nodes.Add("PatientLast", "PatientLast");
            nodePatientName.Nodes.Add("PatientFirst", "PatientFirst");
            SQLSetupUtil.AddNode(nodePatientName, "PatientMiddle", false);
            SQLSetupUtil.AddNode(nodePatientName, "PatientSuffix", false);
            nodePatientName.Nodes.Add("PatientIDQual", "PatientIDQual");
            nodePatientName.Nodes.Add("PatientID", "PatientID");

            TreeNode nodeSubscriberName = tvwClaims.Nodes.Add("Insured", "Insured");
            nodeSubscriberName.Nodes.Add("InsuredLast", "InsuredLast");
            nodeSubscriberName.Nodes.Add("InsuredFirst", "InsuredFirst");
            SQLSetupUtil.AddNode(nodeSubscriberName, "InsuredMiddle", false);
            SQLSetupUtil.AddNode(nodeSubscriberName, "InsuredSuffix", false);
            nodeSubscriberName.Nodes.Add("InsuredIDQual", "InsuredIDQual");
            nodeSubscriberName.Nodes.Add("InsuredID", "InsuredID");

            TreeNode nodeCorrectedInsuredName = tvwClaims.Nodes.Add("CorrectedInsured", "CorrectedInsured");
            nodeCorrectedInsuredName.Nodes.Add("CorrectedInsuredLast", "CorrectedInsuredLast");
            nodeCorrectedInsuredName.Nodes.Add("CorrectedInsuredFirst", "CorrectedInsuredFirst");
            SQLSetupUtil.AddNode(nodeCorrectedInsuredName, "CorrectedInsuredMiddle", false);
            SQLSetupUtil.AddNode(nodeCorrectedInsuredName, "CorrectedInsuredSuffix", false);
            nodeCorrectedInsuredName.Nodes.Add("CorrectedInsuredIDQual", "CorrectedInsuredIDQual");
            nodeCorrectedInsuredName.Nodes.Add("CorrectedInsuredID", "CorrectedInsuredID");

            TreeNode nodeRendering = tvwClaims.Nodes.Add("Rendering", "Rendering");
            nodeRendering.Nodes.Add("RenderingLast", "RenderingLast");
            nodeRendering.Nodes.Add("RenderingFirst", "RenderingFirst");
            nodeRendering.Nodes.Add("RenderingIDQual", "RenderingIDQual");
            nodeRendering.Nodes.Add("RenderingID", "RenderingID");
            nodeRendering.Nodes.Add("BlueCrossID", "BlueCrossID");
            nodeRendering.Nodes.Add("MedicareID", "MedicareID");
            nodeRendering.Nodes.Add("MedicaidID", "MedicaidID");
            SQLSetupUtil.AddNode(nodeRendering, "RendProvOtherIDQual1", false);
            SQLSetupUtil.AddNode(nodeRendering, "RendProvOtherID1", false);
            SQLSetupUtil.AddNode(nodeRendering, "RendProvOtherIDQual2", false);
            SQLSetupUtil.AddNode(nodeRendering, "RendProvOtherID2", false);

            TreeNode nodeCrossOverInsurance = tvwClaims.Nodes.Add("CrossOverPayer", "CrossOverPayer");
            nodeCrossOverInsurance.Nodes.Add("CrossOverPayerName", "CrossOverPayerName");
            nodeCrossOverInsurance.Nodes.Add("CrossOverPayerIDQual", "CrossOverPayerIDQual");
            nodeCrossOverInsurance.Nodes.Add("CrossOverPayerID", "CrossOverPayerID");

            TreeNode nodeCorrectedInsurance = tvwClaims.Nodes.Add("CorrectedPayer", "CorrectedPayer");
            SQLSetupUtil.AddNode(nodeCorrectedInsurance, "CorrectedPayerName", false);
            SQLSetupUtil.AddNode(nodeCorrectedInsurance, "CorrectedPayerIDQual", false);
            SQLSetupUtil.AddNode(nodeCorrectedInsurance, "CorrectedPayerID", false);

            TreeNode nodeOtherSubscriberName = tvwClaims.Nodes.Add("OtherSubscriber", "OtherSubscriber");
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberLast", false);
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberFirst", false);
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberMiddle", false);
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberSuffix", false);
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberIDQual", false);
            SQLSetupUtil.AddNode(nodeOtherSubscriberName, "OtherSubscriberID", false);

            this.tvwClaims.ResumeLayout(false);
            this.tvwClaims.PerformLayout();

            // Like the payment tree, the first group (Statistics) is selected so the view opens at
            // the top.
            this.tvwClaims.SelectedNode = this.tvwClaims.Nodes[0];
        }

        /// <summary>
        /// Builds the claim-lines tree; one local variable is reused for each group node in turn,
        /// because every field is attached right after its group is created.
        /// </summary>
        private void FillTreeViewLines()
        {
            this.tvwClaimLines.SuspendLayout();
            this.tvwClaimLines.Nodes.Clear();

            TreeNode node;
            // Each group is added at the root and then receives its fields, so these trees too are
            // two levels deep, which matches the scans in SelectChildNodes and
            // ValidateRequiredFields.
            node = tvwClaimLines.Nodes.Add("SVC", "SVC");
            SQLSetupUtil.AddNode(node, "ProcedureCodeQual", false);
            SQLSetupUtil.AddNode(node, "ProcedureCode", false);
            SQLSetupUtil.AddNode(node, "ProcedureModifier1", false);
            SQLSetupUtil.AddNode(node, "ProcedureModifier2", false);
            SQLSetupUtil.AddNode(node, "ProcedureModifier3", false);
            SQLSetupUtil.AddNode(node, "ProcedureModifier4", false);
            SQLSetupUtil.AddNode(node, "ChargedAmount", false);
            SQLSetupUtil.AddNode(node, "PaidAmount", false);
            SQLSetupUtil.AddNode(node, "RevenueCode", false);
            SQLSetupUtil.AddNode(node, "UnitsPaid", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureCodeQual", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureCode", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureModifier1", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureModifier2", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureModifier3", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureModifier4", false);
            SQLSetupUtil.AddNode(node, "SubmittedProcedureCodeDesc", false);
            SQLSetupUtil.AddNode(node, "UnitsCharged", false);

            node = tvwClaimLines.Nodes.Add("DTP", "DTP");
            SQLSetupUtil.AddNode(node, "ServiceDate", false);
            SQLSetupUtil.AddNode(node, "ServicePeriodStart", false);
            SQLSetupUtil.AddNode(node, "ServicePeriodEnd", false);

            node = tvwClaimLines.Nodes.Add("REF", "REF");
            SQLSetupUtil.AddNode(node, "ProviderControlNo", "ProviderControlNo", false);
            SQLSetupUtil.AddNode(node, "AuthNo", "AuthNo", false);
            SQLSetupUtil.AddNode(node, "AttachmentCode", "AttachmentCode", false);
            SQLSetupUtil.AddNode(node, "LocationNumber", "LocationNumber", false);
            SQLSetupUtil.AddNode(node, "PriorAuthNo", "PriorAuthNo", false);
            SQLSetupUtil.AddNode(node, "HealthcarePolicyID", "HealthcarePolicyID", false);
            SQLSetupUtil.AddNode(node, "APGNumber", "APGNumber", false);
            SQLSetupUtil.AddNode(node, "AmbPaymentClassification", "AmbPaymentClassification", false);
            SQLSetupUtil.AddNode(node, "PredeterminationOfBenefitsID", "PredeterminationOfBenefitsID", false);
            SQLSetupUtil.AddNode(node, "RateCodeNo", "RateCodeNo", false);
            SQLSetupUtil.AddNode(node, "StateLicenseNo", "StateLicenseNo", false);
            SQLSetupUtil.AddNode(node, "BlueCrossProviderNo", "BlueCrossProviderNo", false);
            SQLSetupUtil.AddNode(node, "BlueShieldProviderNo", "BlueShieldProviderNo", false);
            SQLSetupUtil.AddNode(node, "MedicareProviderNo", "MedicareProviderNo", false);
            SQLSetupUtil.AddNode(node, "MedicaidProviderNo", "MedicaidProviderNo", false);
            SQLSetupUtil.AddNode(node, "ProviderUPIN", "ProviderUPIN", false);
            SQLSetupUtil.AddNode(node, "CHAMPUS_ID", "CHAMPUS_ID", false);
            SQLSetupUtil.AddNode(node, "FacilityID", "FacilityID", false);
            SQLSetupUtil.AddNode(node, "NCPDPPharmacyNo", "NCPDPPharmacyNo", false);
            SQLSetupUtil.AddNode(node, "ProviderCommercialNo", "ProviderCommercialNo", false);
            SQLSetupUtil.AddNode(node, "NationalProviderID", "NationalProviderID", false);
            SQLSetupUtil.AddNode(node, "SSN", "SSN", false);
            SQLSetupUtil.AddNode(node, "FedTaxID", "FedTaxID", false);

            node = tvwClaimLines.Nodes.Add("AMT", "AMT");
            SQLSetupUtil.AddNode(node, "AllowedAmount", false);
            SQLSetupUtil.AddNode(node, "Tax", false);
            SQLSetupUtil.AddNode(node, "AMTQual1", false);
            SQLSetupUtil.AddNode(node, "AMT1", false);
            SQLSetupUtil.AddNode(node, "AMTQual2", false);
            SQLSetupUtil.AddNode(node, "AMT2", false);

            node = tvwClaimLines.Nodes.Add("QTY", "QTY");
            SQLSetupUtil.AddNode(node, "QTYQual1", false);
            SQLSetupUtil.AddNode(node, "QTY1", false);
            SQLSetupUtil.AddNode(node, "QTYQual2", false);
            SQLSetupUtil.AddNode(node, "QTY2", false);

            // The RemarkCodes group holds a single child with the same key; the keys do not
            // collide because they live in different node collections.
            node = tvwClaimLines.Nodes.Add("RemarkCodes", "RemarkCodes");
            SQLSetupUtil.AddNode(node, "RemarkCodes", "RemarkCodes", false);

            this.tvwClaimLines.ResumeLayout(false);
            this.tvwClaimLines.PerformLayout();
        }

        /// <summary>
        /// The adjustment trees are flat: every field is a top-level leaf, so
        /// SelectAllRequiredFieldsInTree and ValidateRequiredFields handle them through their
        /// no-children branch.
        /// </summary>
        private void FillTreeViewClaimAdjustments()
        {
            this.tvwClaimAdjustments.SuspendLayout();
            this.tvwClaimAdjustments.Nodes.Clear();

            // ClaimID is passed to SetRequired here, and the validation in
            // ValidateRequiredFieldsIfUsed examines this tree only after at least one of its
            // fields is checked.
            SQLSetupUtil.SetRequired(tvwClaimAdjustments.Nodes.Add("ClaimID", "ClaimID (Key of Claim Table)"));
            tvwClaimAdjustments.Nodes.Add("AdjustmentGroup", "AdjustmentGroup");
            tvwClaimAdjustments.Nodes.Add("AdjustmentReason", "AdjustmentReason");
            tvwClaimAdjustments.Nodes.Add("AdjustmentAmount", "AdjustmentAmount");
            tvwClaimAdjustments.Nodes.Add("AdjustmentQty", "AdjustmentQty");

            // The tree has no child nodes, so ExpandAll changes nothing visible at present; it
            // would only matter if groups were added later.
            this.tvwClaimAdjustments.ExpandAll();

            this.tvwClaimAdjustments.ResumeLayout(false);
            this.tvwClaimAdjustments.PerformLayout();

            // Nodes[0] is the ClaimID node added first, so the index is always valid.
            this.tvwClaimAdjustments.SelectedNode = this.tvwClaimAdjustments.Nodes[0];
        }

        /// <summary>
        /// Builds the flat provider-level adjustment tree; PaymentID comes first and is the one
        /// node handed to SetRequired.
        /// </summary>
        private void FillTreeViewPLB()
        {
            this.tvwProviderAdjustments.SuspendLayout();
            this.tvwProviderAdjustments.Nodes.Clear();

            // PaymentID is the node this tree's required checks depend on when any provider
            // adjustment field is selected.
            SQLSetupUtil.SetRequired(tvwProviderAdjustments.Nodes.Add("PaymentID", "PaymentID (Key of Payment Table)"));
            tvwProviderAdjustments.Nodes.Add("ProviderID", "ProviderID");
            tvwProviderAdjustments.Nodes.Add("FiscalPeriodDate", "FiscalPeriodDate");
            tvwProviderAdjustments.Nodes.Add("AdjustmentReason", "AdjustmentReason");
            tvwProviderAdjustments.Nodes.Add("AdjustmentIdentifier", "AdjustmentIdentifier");
            tvwProviderAdjustments.Nodes.Add("AdjustmentAmount", "AdjustmentAmount");

            this.tvwProviderAdjustments.ExpandAll();

            this.tvwProviderAdjustments.ResumeLayout(false);
            this.tvwProviderAdjustments.PerformLayout();
        }

        /// <summary>
        /// Builds the flat line-level adjustment tree; LineID is the node passed to SetRequired.
        /// </summary>
        private void FillTreeViewLineAdjustments()
        {
            this.tvwLineAdjustments.SuspendLayout();
            this.tvwLineAdjustments.Nodes.Clear();

            // LineID plays the same role as ClaimID and PaymentID in the other two adjustment
            // trees.
            SQLSetupUtil.SetRequired(tvwLineAdjustments.Nodes.Add("LineID", "LineID (Key of Claim Line Table)"));
            tvwLineAdjustments.Nodes.Add("AdjustmentGroup", "AdjustmentGroup");
            tvwLineAdjustments.Nodes.Add("AdjustmentReason", "AdjustmentReason");
            tvwLineAdjustments.Nodes.Add("AdjustmentAmount", "AdjustmentAmount");
            tvwLineAdjustments.Nodes.Add("AdjustmentQty", "AdjustmentQty");

            this.tvwLineAdjustments.ExpandAll();

            this.tvwLineAdjustments.ResumeLayout(false);
            this.tvwLineAdjustments.PerformLayout();
        }
        #endregion

        #region Select Node

        /// <summary>
        /// Checks every red-coloured node in a tree, looking at top-level nodes and their direct
        /// children only; deeper nodes would be ignored.
        /// </summary>
        private void SelectAllRequiredFieldsInTree(TreeView treeView)
        {
            // The loops run backwards, but nothing in the body depends on the order, since nodes
            // are only checked and never added or removed.
            for (int i = treeView.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNode node = treeView.Nodes[i];
                if (node.Nodes.Count > 0)
                {
                    for (int j = node.Nodes.Count - 1; j >= 0; j--)
                    {
                        TreeNode childNode = node.Nodes[j];
                        // A red ForeColor is the marker this form reads as "required"; changing
                        // how nodes are coloured changes what gets forced on.
                        if (childNode.ForeColor == System.Drawing.Color.Red)
                        {
                            // The chained assignment checks the child first, then its parent.
                            // Because the change is programmatic, AfterCheck arrives with
                            // TreeViewAction.Unknown and SelectChildNodes returns early, so
                            // checking the parent does not also check its siblings. Example: in
                            // Claim Data only ClaimID and the group become checked.
                            node.Checked = childNode.Checked = true;
                            // Expands the group so that the forced-on required field is visible to
                            // the user.
                            node.ExpandAll();
                        }
                    }
                }
                else
                {
                    // Handles the flat adjustment trees, where the required key node is itself at
                    // the top level.
                    if (node.ForeColor == System.Drawing.Color.Red)
                    {
                        node.Checked = true;
                    }
                }
            }
        }
        #endregion

        #region Control Click Events
        /// <summary>
        /// The Select All and Select None buttons hand the whole tree to SQLSetupUtil; their
        /// AfterCheck handlers still fire for the nodes that change, which sets Dirty.
        /// </summary>
        private void btnSelectPayment_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwPayment);
        }

        private void btnSelectClaims_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwClaims);
        }

        private void btnSelectLines_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwClaimLines);
        }

        private void btnSelectNoPayment_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwPayment);
        }

        private void btnSelectNoClaims_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwClaims);
        }

        private void btnSelectNoLines_Click(object sender, System.EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwClaimLines);
        }

        /// <summary>
        /// Saves the whole configuration in one pass; nothing is written unless every validated
        /// tree passes its required-field check.
        /// </summary>
        private void cmdSaveFields_Click(object sender, System.EventArgs e)
        {
            // Validation runs before any registry write, so a failing check leaves the previously
            // saved configuration intact.
            if (!ValidateFields())
            {
                // The warning does not say which tree failed; ValidateFields reports only a single
                // true or false.
                HIPAAMessageBox.ShowWarning("Please select all the required field(s)", "Warning");
                return;
            }

            // Each tree's checked nodes are collected by SQLSetupUtil and stored under the key
            // that CheckSelectedFields reads back on the next load.
            _reg.SetFieldInArray("PaymentNodesFieldsExport", SQLSetupUtil.CheckedNodesInArrays(tvwPayment));
            _reg.SetFieldInArray("ClaimNodesFieldsExport", SQLSetupUtil.CheckedNodesInArrays(tvwClaims));
            _reg.SetFieldInArray("ClaimLinesNodesFieldsExport", SQLSetupUtil.CheckedNodesInArrays(tvwClaimLines));
            _reg.SetFieldInArray("ClaimLevelAdjustment", SQLSetupUtil.CheckedNodesInArrays(tvwClaimAdjustments));
            _reg.SetFieldInArray("ProviderLevelAdjustment", SQLSetupUtil.CheckedNodesInArrays(tvwProviderAdjustments));
            _reg.SetFieldInArray("LineLevelAdjustment", SQLSetupUtil.CheckedNodesInArrays(tvwLineAdjustments));

            // Format and sheet type are stored after the field arrays, using the values that
            // CheckFormat and CheckSheetType recognise on load.
            FormatInRegistry();
            TypeInRegistry();

            HIPAAMessageBox.ShowSuccess("Selected field(s) saved successfully", "Success");

            // This disables the button directly and leaves _dirty unchanged; the next user change
            // goes through the Dirty setter and enables the button again.
            this.cmdSaveFields.Enabled = false;
        }

        /// <summary>
        /// Writes the format code of the first checked option; all four options live in groupBox1,
        /// so at most one of them is checked.
        /// </summary>
        private void FormatInRegistry()
        {
            if (this.optXls.Checked)
            {
                _reg["SpreadsheetFormat"] = "xls";
                return;
            }
            if (this.optXlsx.Checked)
            {
                _reg["SpreadsheetFormat"] = "xlsx";
                return;
            }
            if (this.optOds.Checked)
            {
                _reg["SpreadsheetFormat"] = "ods";
                return;
            }

            // If no format option is checked (the designer leaves all four unchecked, and a
            // missing or unknown saved value keeps them that way), no SpreadsheetFormat value is
            // written and any earlier one stays in place.
            if (this.optCsv.Checked)
            {
                _reg["SpreadsheetFormat"] = "csv";
                return;
            }
        }

        /// <summary>
        /// Stores "S" or "M", the two codes CheckSheetType maps back to the single-sheet and
        /// multiple-sheet options.
        /// </summary>
        private void TypeInRegistry()
        {
            // optSingleSheet is checked in the designer, so on a first run this branch normally
            // supplies the value.
            if (this.optSingleSheet.Checked)
            {
                _reg["InSingleSheet"] = "S";
                return;
            }

            if (this.optMultipleSheet.Checked)
            {
                _reg["InSingleSheet"] = "M";
                return;
            }

           
        }

        /// <summary>
        /// Closes without asking; unsaved tree and option changes are discarded, and the next load
        /// rebuilds everything from the registry.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// All six AfterCheck handlers share this pattern: cascade the change when the user made
        /// it, then mark the form dirty.
        /// </summary>
        private void tvwClaims_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            // Dirty is set even for programmatic checks, where SelectChildNodes has returned
            // early; this is why the Load handler must reset it at the end.
            Dirty = true;
        }

        private void tvwPayment_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void tvwClaimLines_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        /// <summary>
        /// CheckedChanged fires both for the option losing its check and for the one gaining it;
        /// HideShowSheetType reads the current states, so either call leaves the group correct.
        /// </summary>
        private void optXls_CheckedChanged(object sender, EventArgs e)
        {
            Dirty = true;
            HideShowSheetType();
        }

        private void optXlsx_CheckedChanged(object sender, EventArgs e)
        {
            Dirty = true;
            HideShowSheetType();
        }

        private void optOds_CheckedChanged(object sender, EventArgs e)
        {
            Dirty = true;
            HideShowSheetType();
        }

        private void optCsv_CheckedChanged(object sender, EventArgs e)
        {
            Dirty = true;
            HideShowSheetType();
        }

        #endregion

        #region Control Click Events Claim, Provider, Line Adjustment
        /// <summary>
        /// Select All and Select None for the three adjustment trees, mirroring the handlers for
        /// the main trees.
        /// </summary>
        private void btnSelectClaimAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwClaimAdjustments);
        }

        private void BtnSelectProviderAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwProviderAdjustments);
        }

        private void BtnSelectLineAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwLineAdjustments);
        }

        private void btnSelectNoClaimAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwClaimAdjustments);
        }

        private void btnSelectNoProviderAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwProviderAdjustments);
        }

        private void BtnSelectNoLineAdj_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwLineAdjustments);
        }


        /// <summary>
        /// Uses the same cascade-then-dirty pattern; in these flat trees every node is top-level
        /// with no children, so the cascade loop has nothing to do.
        /// </summary>
        private void tvwClaimAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void tvwProviderAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void tvwLineAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        #endregion

        #region Common function

        /// <summary>
        /// The &amp;&amp; chain stops at the first tree that fails, so later trees are not checked
        /// once a failure is found.
        /// </summary>
        private bool ValidateFields()
        {
            // The payment, claims and claim-lines trees always take part in this check, the
            // adjustment trees only when they are used.
            if ((ValidateRequiredFields(tvwPayment)) && (ValidateRequiredFields(tvwClaims)) && (ValidateRequiredFields(tvwClaimLines))
                && (ValidateRequiredFieldsIfUsed(tvwClaimAdjustments)) && (ValidateRequiredFieldsIfUsed(tvwProviderAdjustments)) && (ValidateRequiredFieldsIfUsed(tvwLineAdjustments)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Keeps a group's check state linked to its fields for user clicks only, one level deep.
        /// </summary>
        private void SelectChildNodes(TreeViewEventArgs e)
        {
            // Programmatic changes (including the ones made inside this method) arrive with
            // TreeViewAction.Unknown, so this return stops the parent and child updates below from
            // triggering each other in an endless loop.
            if (e.Action == TreeViewAction.Unknown)
                return;

            // A top-level node is a group (or a flat-tree field); its new state is copied to all
            // its direct children.
            if (e.Node.Parent == null)
            {
                bool check = e.Node.Checked;
                // Unchecking a group also unchecks red required children; the validation on save
                // will then reject the configuration until they are checked again.
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = check;
                }
            }
            else
            {
                // Any user click on a child, including an uncheck, leaves its parent checked.
                // Example: unchecking PayerCity keeps the Payer group checked even if it was
                // PayerCity's last checked sibling.
                e.Node.Parent.Checked = true;
            }
        }

        /// <summary>
        /// A tree with no field checked passes, since exporting no adjustments of a kind is allowed.
        /// </summary>
        private bool ValidateRequiredFieldsIfUsed(TreeView treeView)
        {
            // When a field is selected, the tree must pass the full required check. For example,
            // ticking only AdjustmentAmount fails while a red key node such as ClaimID stays
            // unchecked.
            return SQLSetupUtil.CheckedNodesInArrays(treeView).StringValue == "" || ValidateRequiredFields(treeView);
        }

        /// <summary>
        /// Returns false as soon as one red node at the top level or directly beneath it is
        /// unchecked; grandchildren are never examined.
        /// </summary>
        private bool ValidateRequiredFields(TreeView treeView)
        {
            bool valid = true;
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                TreeNode node = treeView.Nodes[i];
                if (node.Nodes.Count > 0)
                {
                    for (int j = 0; j < node.Nodes.Count; j++)
                    {
                        TreeNode childNode = node.Nodes[j];
                        if (childNode.ForeColor == System.Drawing.Color.Red)
                        {
                            if (childNode.Checked != true)
                            {
                                valid = false;
                                // This break leaves only the inner loop; the outer loop keeps
                                // running, but valid is already false and nothing sets it back to
                                // true, so the result is unaffected.
                                break;
                            }
                        }

                    }
                }
                else
                {
                    if (node.ForeColor == System.Drawing.Color.Red)
                    {
                        if (node.Checked != true)
                        {
                            valid = false;
                            // Here the break leaves the outer loop, ending the scan of a flat tree
                            // at its first unchecked required node.
                            break;
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Restores the saved format option. A missing key leaves all four options unchecked, and
        /// any value other than the four known codes is ignored the same way.
        /// </summary>
        private void CheckFormat()
        {
            if (_reg["SpreadsheetFormat"] == null)
            {
                return;
            }

            // The indexer is read a second time here; the null test above ensures ToString is not
            // called on a missing value.
            string type = _reg["SpreadsheetFormat"].ToString();
            switch (type)
            {
                case "xls":
                    // Setting Checked here runs optXls_CheckedChanged, which sets Dirty and
                    // re-evaluates the sheet-type group; Load clears Dirty afterwards.
                    this.optXls.Checked = true;
                    break;
                case "xlsx":
                    this.optXlsx.Checked = true;
                    break;
                case "ods":
                    this.optOds.Checked = true;
                    break;
                case "csv":
                    // Restoring csv disables gbSheetType through its CheckedChanged handler, while
                    // the saved sheet-type option can still be set programmatically afterwards.
                    this.optCsv.Checked = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Restores the sheet-type option from the "S" or "M" code written by TypeInRegistry; a
        /// missing or unrecognised value keeps the designer default, Single Sheet.
        /// </summary>
        private void CheckSheetType()
        {
            if ( _reg["InSingleSheet"] == null)
            {
                return;
            }

            string type = _reg["InSingleSheet"].ToString();

            switch (type)
            {
                case "S":
                    this.optSingleSheet.Checked = true;
                    break;
                case "M":
                    this.optMultipleSheet.Checked = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Enables the sheet-type group for xls, xlsx and ods, and disables it for csv. When no
        /// format option is checked the group keeps its current state, which is enabled by default.
        /// </summary>
        private void HideShowSheetType()
        {
            if (optXls.Checked)
            {
                gbSheetType.Enabled = true;
                return;
            }

            if (optXlsx.Checked)
            {
                gbSheetType.Enabled = true;
                return;
            }

            if (optOds.Checked)
            {
                gbSheetType.Enabled = true;
                return;
            }

            // CSV is the only format for which the sheet-type choice is switched off;
            // TypeInRegistry still stores whichever sheet option is checked.
            if (optCsv.Checked)
            {
                gbSheetType.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Sheet-type changes only mark the form dirty; the value is read from the options when the
        /// user saves.
        /// </summary>
        private void optMultipleSheet_CheckedChanged(object sender, System.EventArgs e)
        {
            Dirty = true;
        }

        private void optSingleSheet_CheckedChanged(object sender, System.EventArgs e)
        {
            Dirty = true;
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls. The root table has three rows: format group, sheet-type group,
        /// then a four-column grid holding the payment, claims and claim-lines trees and a panel
        /// stacking the three adjustment trees, with Cancel, Help and Save in the bottom row. Only
        /// the trees, buttons, options and Load are wired to handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLines = new System.Windows.Forms.Label();
            this.lblPayment = new System.Windows.Forms.Label();
            this.lblClaims = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectNoPayment = new System.Windows.Forms.Button();
            this.btnSelectPayment = new System.Windows.Forms.Button();
            this.tvwPayment = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSelectClaims = new System.Windows.Forms.Button();
            this.btnSelectNoClaims = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSelectLines = new System.Windows.Forms.Button();
            this.btnSelectNoLines = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tvwClaims = new System.Windows.Forms.TreeView();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tvwClaimLines = new System.Windows.Forms.TreeView();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdSaveFields = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.BtnSelectNoLineAdj = new System.Windows.Forms.Button();
            this.BtnSelectLineAdj = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnSelectNoProviderAdj = new System.Windows.Forms.Button();
            this.BtnSelectProviderAdj = new System.Windows.Forms.Button();
            this.tvwLineAdjustments = new System.Windows.Forms.TreeView();
            this.tvwProviderAdjustments = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.tvwClaimAdjustments = new System.Windows.Forms.TreeView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnSelectNoClaimAdj = new System.Windows.Forms.Button();
            this.btnSelectClaimAdj = new System.Windows.Forms.Button();
            this.gbSheetType = new System.Windows.Forms.GroupBox();
            this.optMultipleSheet = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.optSingleSheet = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optCsv = new System.Windows.Forms.RadioButton();
            this.optOds = new System.Windows.Forms.RadioButton();
            this.optXlsx = new System.Windows.Forms.RadioButton();
            this.optXls = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.gbSheetType.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbSheetType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.79997F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.317039F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80.88298F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1048, 741);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.label3, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblLines, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPayment, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblClaims, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tvwPayment, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmdHelp, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmdSaveFields, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmdCancel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 144);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1042, 594);
            this.tableLayoutPanel2.TabIndex = 29;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(783, 4);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(256, 16);
            this.label3.TabIndex = 73;
            this.label3.Text = "Claim Level Adjustments";
            // 
            // lblLines
            // 
            this.lblLines.AutoSize = true;
            this.lblLines.BackColor = System.Drawing.SystemColors.Control;
            this.lblLines.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLines.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLines.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLines.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLines.Location = new System.Drawing.Point(523, 4);
            this.lblLines.Name = "lblLines";
            this.lblLines.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLines.Size = new System.Drawing.Size(254, 16);
            this.lblLines.TabIndex = 70;
            this.lblLines.Text = "Claim Lines";
            // 
            // lblPayment
            // 
            this.lblPayment.AutoSize = true;
            this.lblPayment.BackColor = System.Drawing.Color.Transparent;
            this.lblPayment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPayment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPayment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPayment.Location = new System.Drawing.Point(3, 4);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPayment.Size = new System.Drawing.Size(254, 16);
            this.lblPayment.TabIndex = 69;
            this.lblPayment.Text = "Payment";
            // 
            // lblClaims
            // 
            this.lblClaims.AutoSize = true;
            this.lblClaims.BackColor = System.Drawing.SystemColors.Control;
            this.lblClaims.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClaims.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblClaims.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClaims.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblClaims.Location = new System.Drawing.Point(263, 4);
            this.lblClaims.Name = "lblClaims";
            this.lblClaims.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblClaims.Size = new System.Drawing.Size(254, 16);
            this.lblClaims.TabIndex = 68;
            this.lblClaims.Text = "Claims";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectNoPayment);
            this.panel1.Controls.Add(this.btnSelectPayment);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 533);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(254, 26);
            this.panel1.TabIndex = 63;
            // 
            // btnSelectNoPayment
            // 
            this.btnSelectNoPayment.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectNoPayment.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSelectNoPayment.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelectNoPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoPayment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectNoPayment.Location = new System.Drawing.Point(144, 0);
            this.btnSelectNoPayment.Name = "btnSelectNoPayment";
            this.btnSelectNoPayment.Size = new System.Drawing.Size(110, 26);
            this.btnSelectNoPayment.TabIndex = 5;
            this.btnSelectNoPayment.Text = "Select None";
            this.btnSelectNoPayment.UseVisualStyleBackColor = false;
            this.btnSelectNoPayment.Click += new System.EventHandler(this.btnSelectNoPayment_Click);
            // 
            // btnSelectPayment
            // 
            this.btnSelectPayment.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectPayment.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectPayment.Location = new System.Drawing.Point(0, 0);
            this.btnSelectPayment.Name = "btnSelectPayment";
            this.btnSelectPayment.Size = new System.Drawing.Size(90, 26);
            this.btnSelectPayment.TabIndex = 4;
            this.btnSelectPayment.Text = "Select All";
            this.btnSelectPayment.UseVisualStyleBackColor = false;
            this.btnSelectPayment.Click += new System.EventHandler(this.btnSelectPayment_Click);
            // 
            // tvwPayment
            // 
            this.tvwPayment.CheckBoxes = true;
            this.tvwPayment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwPayment.LabelEdit = true;
            this.tvwPayment.Location = new System.Drawing.Point(3, 23);
            this.tvwPayment.Name = "tvwPayment";
            this.tvwPayment.Size = new System.Drawing.Size(254, 504);
            this.tvwPayment.TabIndex = 60;
            this.tvwPayment.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwPayment_AfterCheck);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSelectClaims);
            this.panel2.Controls.Add(this.btnSelectNoClaims);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(263, 533);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(254, 26);
            this.panel2.TabIndex = 65;
            // 
            // btnSelectClaims
            // 
            this.btnSelectClaims.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectClaims.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectClaims.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectClaims.Location = new System.Drawing.Point(2, 0);
            this.btnSelectClaims.Name = "btnSelectClaims";
            this.btnSelectClaims.Size = new System.Drawing.Size(90, 26);
            this.btnSelectClaims.TabIndex = 11;
            this.btnSelectClaims.Text = "Select All";
            this.btnSelectClaims.UseVisualStyleBackColor = false;
            this.btnSelectClaims.Click += new System.EventHandler(this.btnSelectClaims_Click);
            // 
            // btnSelectNoClaims
            // 
            this.btnSelectNoClaims.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectNoClaims.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelectNoClaims.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoClaims.Location = new System.Drawing.Point(144, 0);
            this.btnSelectNoClaims.Name = "btnSelectNoClaims";
            this.btnSelectNoClaims.Size = new System.Drawing.Size(110, 26);
            this.btnSelectNoClaims.TabIndex = 10;
            this.btnSelectNoClaims.Text = "Select None";
            this.btnSelectNoClaims.UseVisualStyleBackColor = false;
            this.btnSelectNoClaims.Click += new System.EventHandler(this.btnSelectNoClaims_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSelectLines);
            this.panel3.Controls.Add(this.btnSelectNoLines);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(523, 533);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.panel3.Size = new System.Drawing.Size(254, 26);
            this.panel3.TabIndex = 66;
            // 
            // btnSelectLines
            // 
            this.btnSelectLines.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectLines.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectLines.Location = new System.Drawing.Point(2, 0);
            this.btnSelectLines.Name = "btnSelectLines";
            this.btnSelectLines.Size = new System.Drawing.Size(90, 26);
            this.btnSelectLines.TabIndex = 19;
            this.btnSelectLines.Text = "Select All";
            this.btnSelectLines.UseVisualStyleBackColor = false;
            this.btnSelectLines.Click += new System.EventHandler(this.btnSelectLines_Click);
            // 
            // btnSelectNoLines
            // 
            this.btnSelectNoLines.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectNoLines.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelectNoLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoLines.Location = new System.Drawing.Point(144, 0);
            this.btnSelectNoLines.Name = "btnSelectNoLines";
            this.btnSelectNoLines.Size = new System.Drawing.Size(110, 26);
            this.btnSelectNoLines.TabIndex = 18;
            this.btnSelectNoLines.Text = "Select None";
            this.btnSelectNoLines.UseVisualStyleBackColor = false;
            this.btnSelectNoLines.Click += new System.EventHandler(this.btnSelectNoLines_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableLayoutPanel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(263, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(254, 504);
            this.panel4.TabIndex = 67;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tvwClaims, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(254, 504);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // tvwClaims
            // 
            this.tvwClaims.CheckBoxes = true;
            this.tvwClaims.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwClaims.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaims.LabelEdit = true;
            this.tvwClaims.Location = new System.Drawing.Point(3, 3);
            this.tvwClaims.Name = "tvwClaims";
            this.tvwClaims.Size = new System.Drawing.Size(248, 498);
            this.tvwClaims.TabIndex = 6;
            this.tvwClaims.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwClaims_AfterCheck);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tableLayoutPanel6);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(523, 23);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(254, 504);
            this.panel6.TabIndex = 71;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.tvwClaimLines, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 504F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(254, 504);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tvwClaimLines
            // 
            this.tvwClaimLines.CheckBoxes = true;
            this.tvwClaimLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwClaimLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaimLines.LabelEdit = true;
            this.tvwClaimLines.Location = new System.Drawing.Point(3, 3);
            this.tvwClaimLines.Name = "tvwClaimLines";
            this.tvwClaimLines.Size = new System.Drawing.Size(248, 498);
            this.tvwClaimLines.TabIndex = 14;
            this.tvwClaimLines.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwClaimLines_AfterCheck);
            // 
            // cmdHelp
            // 
            this.cmdHelp.BackColor = System.Drawing.SystemColors.Control;
            this.cmdHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdHelp.Location = new System.Drawing.Point(263, 565);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdHelp.Size = new System.Drawing.Size(75, 26);
            this.cmdHelp.TabIndex = 20;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = false;
            // 
            // cmdSaveFields
            // 
            this.cmdSaveFields.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSaveFields.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdSaveFields.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSaveFields.Enabled = false;
            this.cmdSaveFields.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveFields.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSaveFields.Location = new System.Drawing.Point(592, 565);
            this.cmdSaveFields.Name = "cmdSaveFields";
            this.cmdSaveFields.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdSaveFields.Size = new System.Drawing.Size(185, 26);
            this.cmdSaveFields.TabIndex = 53;
            this.cmdSaveFields.Text = "Save Field Configuration";
            this.cmdSaveFields.UseVisualStyleBackColor = false;
            this.cmdSaveFields.Click += new System.EventHandler(this.cmdSaveFields_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancel.Location = new System.Drawing.Point(3, 565);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(75, 26);
            this.cmdCancel.TabIndex = 19;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableLayoutPanel3);
            this.panel5.Location = new System.Drawing.Point(783, 23);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(247, 504);
            this.panel5.TabIndex = 72;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel10, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.panel9, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.tvwLineAdjustments, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.tvwProviderAdjustments, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tvwClaimAdjustments, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel7, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.panel8, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 8;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(247, 504);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.BtnSelectNoLineAdj);
            this.panel10.Controls.Add(this.BtnSelectLineAdj);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 467);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(241, 34);
            this.panel10.TabIndex = 81;
            // 
            // BtnSelectNoLineAdj
            // 
            this.BtnSelectNoLineAdj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnSelectNoLineAdj.BackColor = System.Drawing.SystemColors.Control;
            this.BtnSelectNoLineAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectNoLineAdj.Location = new System.Drawing.Point(123, 6);
            this.BtnSelectNoLineAdj.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSelectNoLineAdj.Name = "BtnSelectNoLineAdj";
            this.BtnSelectNoLineAdj.Size = new System.Drawing.Size(112, 26);
            this.BtnSelectNoLineAdj.TabIndex = 79;
            this.BtnSelectNoLineAdj.Text = "Select None";
            this.BtnSelectNoLineAdj.UseVisualStyleBackColor = false;
            this.BtnSelectNoLineAdj.Click += new System.EventHandler(this.BtnSelectNoLineAdj_Click);
            // 
            // BtnSelectLineAdj
            // 
            this.BtnSelectLineAdj.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnSelectLineAdj.BackColor = System.Drawing.SystemColors.Control;
            this.BtnSelectLineAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectLineAdj.Location = new System.Drawing.Point(3, 6);
            this.BtnSelectLineAdj.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSelectLineAdj.Name = "BtnSelectLineAdj";
            this.BtnSelectLineAdj.Size = new System.Drawing.Size(112, 26);
            this.BtnSelectLineAdj.TabIndex = 78;
            this.BtnSelectLineAdj.Text = "Select All";
            this.BtnSelectLineAdj.UseVisualStyleBackColor = false;
            this.BtnSelectLineAdj.Click += new System.EventHandler(this.BtnSelectLineAdj_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnSelectNoProviderAdj);
            this.panel9.Controls.Add(this.BtnSelectProviderAdj);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 284);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(241, 29);
            this.panel9.TabIndex = 80;
            // 
            // btnSelectNoProviderAdj
            // 
            this.btnSelectNoProviderAdj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectNoProviderAdj.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectNoProviderAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoProviderAdj.Location = new System.Drawing.Point(123, 3);
            this.btnSelectNoProviderAdj.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectNoProviderAdj.Name = "btnSelectNoProviderAdj";
            this.btnSelectNoProviderAdj.Size = new System.Drawing.Size(112, 26);
            this.btnSelectNoProviderAdj.TabIndex = 79;
            this.btnSelectNoProviderAdj.Text = "Select None";
            this.btnSelectNoProviderAdj.UseVisualStyleBackColor = false;
            this.btnSelectNoProviderAdj.Click += new System.EventHandler(this.btnSelectNoProviderAdj_Click);
            // 
            // BtnSelectProviderAdj
            // 
            this.BtnSelectProviderAdj.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnSelectProviderAdj.BackColor = System.Drawing.SystemColors.Control;
            this.BtnSelectProviderAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectProviderAdj.Location = new System.Drawing.Point(3, 3);
            this.BtnSelectProviderAdj.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSelectProviderAdj.Name = "BtnSelectProviderAdj";
            this.BtnSelectProviderAdj.Size = new System.Drawing.Size(112, 26);
            this.BtnSelectProviderAdj.TabIndex = 78;
            this.BtnSelectProviderAdj.Text = "Select All";
            this.BtnSelectProviderAdj.UseVisualStyleBackColor = false;
            this.BtnSelectProviderAdj.Click += new System.EventHandler(this.BtnSelectProviderAdj_Click);
            // 
            // tvwLineAdjustments
            // 
            this.tvwLineAdjustments.CheckBoxes = true;
            this.tvwLineAdjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwLineAdjustments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwLineAdjustments.LabelEdit = true;
            this.tvwLineAdjustments.Location = new System.Drawing.Point(3, 339);
            this.tvwLineAdjustments.Name = "tvwLineAdjustments";
            this.tvwLineAdjustments.Size = new System.Drawing.Size(241, 122);
            this.tvwLineAdjustments.TabIndex = 76;
            this.tvwLineAdjustments.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwLineAdjustments_AfterCheck);
            // 
            // tvwProviderAdjustments
            // 
            this.tvwProviderAdjustments.CheckBoxes = true;
            this.tvwProviderAdjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwProviderAdjustments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwProviderAdjustments.LabelEdit = true;
            this.tvwProviderAdjustments.Location = new System.Drawing.Point(3, 171);
            this.tvwProviderAdjustments.Name = "tvwProviderAdjustments";
            this.tvwProviderAdjustments.Size = new System.Drawing.Size(241, 107);
            this.tvwProviderAdjustments.TabIndex = 75;
            this.tvwProviderAdjustments.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwProviderAdjustments_AfterCheck);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(3, 152);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(241, 16);
            this.label4.TabIndex = 74;
            this.label4.Text = "Provider Level Adjustments";
            // 
            // tvwClaimAdjustments
            // 
            this.tvwClaimAdjustments.CheckBoxes = true;
            this.tvwClaimAdjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwClaimAdjustments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaimAdjustments.LabelEdit = true;
            this.tvwClaimAdjustments.Location = new System.Drawing.Point(3, 3);
            this.tvwClaimAdjustments.Name = "tvwClaimAdjustments";
            this.tvwClaimAdjustments.Size = new System.Drawing.Size(241, 107);
            this.tvwClaimAdjustments.TabIndex = 15;
            this.tvwClaimAdjustments.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwClaimAdjustments_AfterCheck);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label5);
            this.panel7.Location = new System.Drawing.Point(3, 319);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(241, 14);
            this.panel7.TabIndex = 77;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(0, -2);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(156, 16);
            this.label5.TabIndex = 75;
            this.label5.Text = "Line Level Adjustments";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnSelectNoClaimAdj);
            this.panel8.Controls.Add(this.btnSelectClaimAdj);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(3, 116);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(241, 29);
            this.panel8.TabIndex = 79;
            // 
            // btnSelectNoClaimAdj
            // 
            this.btnSelectNoClaimAdj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectNoClaimAdj.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectNoClaimAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoClaimAdj.Location = new System.Drawing.Point(123, 3);
            this.btnSelectNoClaimAdj.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectNoClaimAdj.Name = "btnSelectNoClaimAdj";
            this.btnSelectNoClaimAdj.Size = new System.Drawing.Size(112, 26);
            this.btnSelectNoClaimAdj.TabIndex = 79;
            this.btnSelectNoClaimAdj.Text = "Select None";
            this.btnSelectNoClaimAdj.UseVisualStyleBackColor = false;
            this.btnSelectNoClaimAdj.Click += new System.EventHandler(this.btnSelectNoClaimAdj_Click);
            // 
            // btnSelectClaimAdj
            // 
            this.btnSelectClaimAdj.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSelectClaimAdj.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectClaimAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectClaimAdj.Location = new System.Drawing.Point(3, 3);
            this.btnSelectClaimAdj.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectClaimAdj.Name = "btnSelectClaimAdj";
            this.btnSelectClaimAdj.Size = new System.Drawing.Size(112, 26);
            this.btnSelectClaimAdj.TabIndex = 78;
            this.btnSelectClaimAdj.Text = "Select All";
            this.btnSelectClaimAdj.UseVisualStyleBackColor = false;
            this.btnSelectClaimAdj.Click += new System.EventHandler(this.btnSelectClaimAdj_Click);
            // 
            // gbSheetType
            // 
            this.gbSheetType.Controls.Add(this.optMultipleSheet);
            this.gbSheetType.Controls.Add(this.label2);
            this.gbSheetType.Controls.Add(this.optSingleSheet);
            this.gbSheetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSheetType.Location = new System.Drawing.Point(3, 105);
            this.gbSheetType.Name = "gbSheetType";
            this.gbSheetType.Size = new System.Drawing.Size(1042, 33);
            this.gbSheetType.TabIndex = 27;
            this.gbSheetType.TabStop = false;
            // 
            // optMultipleSheet
            // 
            this.optMultipleSheet.AutoSize = true;
            this.optMultipleSheet.Location = new System.Drawing.Point(303, 14);
            this.optMultipleSheet.Name = "optMultipleSheet";
            this.optMultipleSheet.Size = new System.Drawing.Size(92, 17);
            this.optMultipleSheet.TabIndex = 7;
            this.optMultipleSheet.Text = "Multiple Sheet";
            this.optMultipleSheet.UseVisualStyleBackColor = true;
            this.optMultipleSheet.CheckedChanged += new System.EventHandler(this.optMultipleSheet_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Export Type:";
            // 
            // optSingleSheet
            // 
            this.optSingleSheet.AutoSize = true;
            this.optSingleSheet.Checked = true;
            this.optSingleSheet.Location = new System.Drawing.Point(212, 12);
            this.optSingleSheet.Name = "optSingleSheet";
            this.optSingleSheet.Size = new System.Drawing.Size(85, 17);
            this.optSingleSheet.TabIndex = 6;
            this.optSingleSheet.TabStop = true;
            this.optSingleSheet.Text = "Single Sheet";
            this.optSingleSheet.UseVisualStyleBackColor = true;
            this.optSingleSheet.CheckedChanged += new System.EventHandler(this.optSingleSheet_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1042, 96);
            this.tableLayoutPanel4.TabIndex = 28;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optCsv);
            this.groupBox1.Controls.Add(this.optOds);
            this.groupBox1.Controls.Add(this.optXlsx);
            this.groupBox1.Controls.Add(this.optXls);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1036, 90);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // optCsv
            // 
            this.optCsv.AutoSize = true;
            this.optCsv.Location = new System.Drawing.Point(212, 75);
            this.optCsv.Name = "optCsv";
            this.optCsv.Size = new System.Drawing.Size(177, 17);
            this.optCsv.TabIndex = 4;
            this.optCsv.Text = "CSV - Comma-Separated Values";
            this.optCsv.UseVisualStyleBackColor = true;
            this.optCsv.CheckedChanged += new System.EventHandler(this.optCsv_CheckedChanged);
            // 
            // optOds
            // 
            this.optOds.AutoSize = true;
            this.optOds.Location = new System.Drawing.Point(212, 52);
            this.optOds.Name = "optOds";
            this.optOds.Size = new System.Drawing.Size(203, 17);
            this.optOds.TabIndex = 3;
            this.optOds.Text = "ODS - Open Document Spread Sheet";
            this.optOds.UseVisualStyleBackColor = true;
            this.optOds.CheckedChanged += new System.EventHandler(this.optOds_CheckedChanged);
            // 
            // optXlsx
            // 
            this.optXlsx.AutoSize = true;
            this.optXlsx.Location = new System.Drawing.Point(212, 32);
            this.optXlsx.Name = "optXlsx";
            this.optXlsx.Size = new System.Drawing.Size(219, 17);
            this.optXlsx.TabIndex = 2;
            this.optXlsx.Text = "XLSX - for Microsoft Excel 2007 or higher";
            this.optXlsx.UseVisualStyleBackColor = true;
            this.optXlsx.CheckedChanged += new System.EventHandler(this.optXlsx_CheckedChanged);
            // 
            // optXls
            // 
            this.optXls.AutoSize = true;
            this.optXls.Location = new System.Drawing.Point(212, 12);
            this.optXls.Name = "optXls";
            this.optXls.Size = new System.Drawing.Size(208, 17);
            this.optXls.TabIndex = 1;
            this.optXls.Text = "XLS - for all versions of Microsoft Excel";
            this.optXls.UseVisualStyleBackColor = true;
            this.optXls.CheckedChanged += new System.EventHandler(this.optXls_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Spreadsheet Documents format:";
            // 
            // Frm835ExportSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 741);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Frm835ExportSetup";
            this.Text = "SpreadSheet file setup";
            this.Load += new System.EventHandler(this.Frm835ExportSetup_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.gbSheetType.ResumeLayout(false);
            this.gbSheetType.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created control fields; the trees, option buttons and cmdSaveFields are the
        /// ones the logic above reads and writes.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// These four options share groupBox1, so checking one unchecks the others, which
        /// FormatInRegistry and HideShowSheetType depend on.
        /// </summary>
        private System.Windows.Forms.RadioButton optCsv;
        private System.Windows.Forms.RadioButton optOds;
        private System.Windows.Forms.RadioButton optXlsx;
        private System.Windows.Forms.RadioButton optXls;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Enabled or disabled by HideShowSheetType according to the chosen format; its two options
        /// share this group and so exclude each other.
        /// </summary>
        private System.Windows.Forms.GroupBox gbSheetType;
        private System.Windows.Forms.RadioButton optMultipleSheet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton optSingleSheet;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        public System.Windows.Forms.Label lblLines;
        public System.Windows.Forms.Label lblPayment;
        public System.Windows.Forms.Label lblClaims;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelectPayment;
        private System.Windows.Forms.TreeView tvwPayment;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSelectClaims;
        private System.Windows.Forms.Button btnSelectNoClaims;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSelectLines;
        private System.Windows.Forms.Button btnSelectNoLines;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TreeView tvwClaims;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TreeView tvwClaimLines;
        public System.Windows.Forms.Button cmdHelp;
        /// <summary>
        /// Starts disabled in the designer and is toggled by the Dirty setter and by the
        /// successful-save path.
        /// </summary>
        public System.Windows.Forms.Button cmdSaveFields;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Panel panel5;
        public  System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TreeView tvwClaimAdjustments;
        public  System.Windows.Forms.Label label4;
        private System.Windows.Forms.TreeView tvwLineAdjustments;
        private System.Windows.Forms.TreeView tvwProviderAdjustments;
        private System.Windows.Forms.Panel panel7;
        public  System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSelectClaimAdj;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnSelectNoClaimAdj;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button BtnSelectNoLineAdj;
        private System.Windows.Forms.Button BtnSelectLineAdj;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button btnSelectNoProviderAdj;
        private System.Windows.Forms.Button BtnSelectProviderAdj;
        public  System.Windows.Forms.Button btnSelectNoPayment;
    }
}
