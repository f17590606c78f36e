/*
 * Windows Forms dialog where the user picks which 835 payment columns an Excel or CSV import will
 * carry, using six check-box trees: payment, claims, claim lines, and claim, provider and line
 * level adjustments. On load the trees are built in code, their checks are restored through the
 * registry wrapper under six "...FieldsImport" keys, and nodes with a red foreground are ticked in
 * the three main trees. Every check change goes through SelectChildNodes and sets Dirty, which
 * enables the save button; saving writes each tree's checked nodes back under the same six keys.
 * Creating an empty file validates the red nodes first, then copies each tree's checked node keys
 * (not their display texts) into treeViewSelectedField. It then writes them as header rows into
 * one or two .xlsx workbooks or a single CSV file.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAUtilities.Database;
using OfficeOpenXml;
using HIPAABase.Messages;

#endregion

namespace HIPAAClaimPaymentMaster.DataImport
{
    /// <summary>
    /// Selections persist only through _reg. The trees are rebuilt from code each time and
    /// re-checked from it, and both exports read the trees at the moment of the click through
    /// LoadSelectedField.
    /// </summary>
    public class Frm835ExcelImportSetup : Form
    {
        /// <summary>
        /// Registry wrapper taken once in the constructor. CheckSelectedFields reads it and
        /// CmdSaveFields_Click writes it, both with the same six key strings, one per tree.
        /// </summary>
        private readonly HIPAAClaimPaymentMaster.Classes.Registry835 _reg;
        /// <summary>
        /// Snapshots of the checked nodes of the payment, claims and claim line trees, taken by
        /// CheckedNodesInArrays just before "Show selected Fields only" is turned off and the trees
        /// are rebuilt.
        /// </summary>
        private DynamicArray paymentNodes;
        private DynamicArray claimsNodes;
        private DynamicArray claimLinesNodes;
        /// <summary>
        /// Backing field for Dirty. Assign through the property so that the save button's Enabled
        /// state follows the value.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Holds the six lists of checked node keys that LoadSelectedField fills just before a
        /// template is written. The Excel and CSV writers read their columns only from here.
        /// </summary>
        private TreeViewSelectedField treeViewSelectedField;

        /// <summary>
        /// Every AfterCheck handler sets this to true, including for checks set from code. Because
        /// of that, Load resets it at the end so that the save button stays disabled until the user
        /// changes something.
        /// </summary>
        private bool Dirty
        {
            get { return _dirty; }
            set
            {
                _dirty = value;
                cmdSaveFields.Enabled = _dirty;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because the Dirty setter and all the tree fills use
        /// controls it creates. The trees themselves are filled in the Load handler, not here.
        /// </summary>
        public Frm835ExcelImportSetup()
        {
            InitializeComponent();
            _reg = HIPAAClaimPaymentMaster.Classes.Registry835.GetRegistryWrapper();
            treeViewSelectedField = new TreeViewSelectedField();
        }


        /// <summary>
        /// Builds the trees and restores saved checks, then forces the red nodes on in the three
        /// main trees; the adjustment trees get no such pass. Dirty is reset last, because the
        /// programmatic checks above raise AfterCheck and the handlers set Dirty to true.
        /// </summary>
        private void Frm835ExcelImportSetup_Load(object sender, EventArgs e)
        {
            try
            {
                FillTreeViewAndCheck();

                //Set Selected State of Nodes
                SelectAllRequiredFieldsInTree(tvwPayment);
                SelectAllRequiredFieldsInTree(tvwClaims);
                SelectAllRequiredFieldsInTree(tvwClaimLines);

                Dirty = false;
            }
            catch (Exception x)
            {
                // A failure during loading is only logged. The form stays open showing whatever
                // trees were built before the exception.
                HIPAAClaimPaymentMaster.Classes.Log835.GetLog().ErrorMessage(x);
            }
        }

        /// <summary>
        /// Each Fill method clears its tree, so saved checks can only be applied after all six
        /// fills. Reversing the order would wipe them. This method also runs when "Show selected
        /// Fields only" is turned off, to bring back the nodes that pruning removed.
        /// </summary>
        private void FillTreeViewAndCheck()
        {
            FillTreeViewPayment();
            FillTreeViewClaims();
            FillTreeViewLines();
            FillTreeViewClaimAdjustments();
            FillTreeViewPLB();
            FillTreeViewLineAdjustments();

            CheckSelectedFields();
        }

        /// <summary>
        /// Each tree is paired with the registry key that CmdSaveFields_Click writes for it. If a
        /// key is renamed on one side only, saved selections stop coming back for that tree.
        /// </summary>
        private void CheckSelectedFields()
        {
            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "PaymentNodesFieldsImport", tvwPayment);
            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimNodesFieldsImport", tvwClaims);
            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimLinesNodesFieldsImport", tvwClaimLines);

            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ClaimLevelAdjustmentFieldsImport", tvwClaimAdjustments);
            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "ProviderLevelAdjustmentFieldsImport", tvwProviderAdjustments);
            HIPAAUtilities.Database.SQLSetupUtil.CheckSelectedFieldsInTree(_reg, "LineLevelAdjustmentFieldsImport", tvwLineAdjustments);
        }


        /// <summary>
        /// Builds the payment tree: a PaymentID leaf at the root, then group nodes whose children
        /// are the selectable columns. Later, only a child's key (the first string given to
        /// Nodes.Add or the SQLSetupUtil helpers) becomes a column header. Display texts such as
        /// "PaymentID (Key)" only label the node.
        /// </summary>
        private void FillTreeViewPayment()
        {
            tvwPayment.SuspendLayout();
            tvwPayment.Nodes.Clear();

            // Root-level leaf. GetOnlySelectedFieldsInTree exports root nodes that have no
            // children directly, so when checked this yields the header "PaymentID".
            SQLSetupUtil.SetRequired(tvwPayment.Nodes.Add("PaymentID", "PaymentID (Key)"));

            // Group keys such as "FileData" never reach an export. GetOnlySelectedFieldsInTree
            // only collects the children of nodes that have children.
            TreeNode fileInRootNode = tvwPayment.Nodes.Add("FileData", "File Level Data");
            SQLSetupUtil.AddNode(fileInRootNode, "TradingPartnerID", false);
            SQLSetupUtil.AddNode(fileInRootNode, "EDIFileName", false);
            SQLSetupUtil.SetRequired(SQLSetupUtil.AddNode(fileInRootNode, "FileDate", false));
            SQLSetupUtil.AddNode(fileInRootNode, "FileTime", false);
            SQLSetupUtil.AddNode(fileInRootNode, "LoadDate", false);
            SQLSetupUtil.AddNode(fileInRootNode, "LoadTime", false);

            // Unlike the neighbouring groups, this group is created through
            // SQLSetupUtil.AddNodeOptional on the tree itself rather than through Nodes.Add. Its
            // children use the same helper with the group node as parent.
            TreeNode fileOptRootNode = SQLSetupUtil.AddNodeOptional(tvwPayment, "AddiFileData",
                "Additional File Level Data");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "AuthInfoType");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "AuthInfo");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "SecurityInfoType");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "SecurityInfo");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "InterchangeReceiverIDType");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "InterchangeReceiverID");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "InterchangeDate");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "InterchangeTime");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "InterchangeControlNo");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "AckRequested");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "AppSenderCode");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "AppRecieverCode");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "GroupControlNo");
            SQLSetupUtil.AddNodeOptional(fileOptRootNode, "TransactionSetControlNo");


            // The qualifier columns in this group go through AddDefaultNode, while amounts and
            // numbers go through AddNode. Both kinds sit as direct children of finInRootNode, the
            // depth that export and validation examine.
            TreeNode finInRootNode = tvwPayment.Nodes.Add("FinancialData", "FinancialData (BPR Segment)");
            SQLSetupUtil.AddDefaultNode(finInRootNode, "TransactionHandlingCode", "TransactionHandlingCode");
            SQLSetupUtil.AddNode(finInRootNode, "PaymentAmount", false);
            SQLSetupUtil.AddDefaultNode(finInRootNode, "DebitCredit", "DebitCredit");
            SQLSetupUtil.AddDefaultNode(finInRootNode, "PaymentMethod", "PaymentMethod");
            SQLSetupUtil.AddDefaultNode(finInRootNode, "PaymentFormat", "PaymentFormat");
            SQLSetupUtil.AddDefaultNode(finInRootNode, "SendingBankNoQual", "SendingBankNoQual");
            SQLSetupUtil.AddNode(finInRootNode, "SendingBankNo", false);
            SQLSetupUtil.AddNode(finInRootNode, "SenderAccountNo", false);
            SQLSetupUtil.AddNode(finInRootNode, "PayerID", "PayerID", false);
            SQLSetupUtil.AddNode(finInRootNode, "PayerDivision", false);
            SQLSetupUtil.AddDefaultNode(finInRootNode, "ReceivingBankNoQual", "ReceivingBankNoQual");
            SQLSetupUtil.AddNode(finInRootNode, "ReceivingBankNo", false);
            SQLSetupUtil.AddDefaultNode(finInRootNode, "ReceiverAccountNoQual", "ReceiverAccountNoQual");
            SQLSetupUtil.AddNode(finInRootNode, "ReceiverAccountNo", false);
            SQLSetupUtil.AddNode(finInRootNode, "EffectiveDate", false);

            TreeNode transactionRootNode = tvwPayment.Nodes.Add("TransactionSetData", "Transaction Set Data");
            SQLSetupUtil.AddNode(transactionRootNode, "CheckNumber", "CheckNumber or EFT Number", false);
            SQLSetupUtil.AddNode(transactionRootNode, "TRNPayerID", false);
            SQLSetupUtil.AddNode(transactionRootNode, "SupplementalCode", false);
            SQLSetupUtil.AddNode(transactionRootNode, "CurrencyCode", false);
            SQLSetupUtil.AddNode(transactionRootNode, "ReceiverID", false);
            SQLSetupUtil.AddNode(transactionRootNode, "LocalVersionID", false);
            SQLSetupUtil.AddNode(transactionRootNode, "ProductionDate", false);


            TreeNode payerRootNode = tvwPayment.Nodes.Add("Payer", "Payer Information");
            SQLSetupUtil.AddNode(payerRootNode, "PayerName", false);
            SQLSetupUtil.AddNode(payerRootNode, "PlanID", "PlanID or Payer ID", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerAddress1", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerAddress2", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerCity", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerState", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerZip", "PayerZip", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerIDNumber", "PayerIDNumber", false);
            SQLSetupUtil.AddNode(payerRootNode, "SubmitterID", "SubmitterID", false);
            SQLSetupUtil.AddNode(payerRootNode, "HIN", "HIN", false);
            SQLSetupUtil.AddNode(payerRootNode, "NAIC", "NAIC", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerContact", "PayerContact", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerTelefon", "PayerTelefon", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerFax", "PayerFax", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerEmail", "PayerEmail", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerTechnicalContact", "PayerTechnicalContact", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerTechnicalTelefon", "PayerTechnicalTelefon", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerTechnicalWebsite", "PayerTechnicalWebsite", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerTechnicalEmail", "PayerTechnicalEmail", false);
            SQLSetupUtil.AddNode(payerRootNode, "PayerWebsite", "PayerWebsite", false);

            TreeNode payeeRootNode = tvwPayment.Nodes.Add("Payee", "Payee Information");
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeName", "PayeeName", false);
            SQLSetupUtil.AddDefaultNode(payeeRootNode, "PayeeIDQual", "PayeeIDQual");
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeID", "PayeeID", false);
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeAddress1", "PayeeAddress1", false);
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeAddress2", "PayeeAddress2", false);
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeCity", "PayeeCity", false);
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeState", "PayeeState", false);
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeZip", "PayeeZip", false);
            SQLSetupUtil.AddDefaultNode(payeeRootNode, "PayeeOtherID1Qual", "PayeeOtherID1Qual");
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeOtherID1", "PayeeOtherID1", false);
            SQLSetupUtil.AddDefaultNode(payeeRootNode, "PayeeOtherID2Qual", "PayeeOtherID2Qual");
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeOtherID2", "PayeeOtherID2", false);
            SQLSetupUtil.AddDefaultNode(payeeRootNode, "PayeeOtherID3Qual", "PayeeOtherID3Qual");
            SQLSetupUtil.AddNode(payeeRootNode, "PayeeOtherID3", "PayeeOtherID3", false);
            SQLSetupUtil.AddDefaultNode(payeeRootNode, "RemittanceDeliveryCode", "RemittanceDeliveryCode");
            SQLSetupUtil.AddNode(payeeRootNode, "RemittanceDeliveryContact", "RemittanceDeliveryContact", false);
            SQLSetupUtil.AddNode(payeeRootNode, "RemittanceDeliveryCommNumber", "RemittanceDeliveryCommNumber", false);

            TreeNode summaryRootNode = tvwPayment.Nodes.Add("Summary", "Summary Information");
            SQLSetupUtil.AddNode(summaryRootNode, "ProviderID", "ProviderID", false);
            SQLSetupUtil.AddNode(summaryRootNode, "FacilityTypeCode", "FacilityTypeCode", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalClaimCount", "TotalClaimCount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "FiscalPeriodEndDate", "FiscalPeriodEndDate", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalClaimChargeAmount", "TotalClaimChargeAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalCoveredChargeAmount", "TotalCoveredChargeAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalNoncoveredChargeAmount", "TotalNoncoveredChargeAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalDeniedChargeAmount", "TotalDeniedChargeAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalProviderPaymentAmount", "TotalProviderPaymentAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalInterestAmount", "TotalInterestAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalContractualAdjustmentAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalGrammRudmanReductionAmount", "TotalGrammRudmanReductionAmount",
                false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalMSPPayerAmount", "TotalMSPPayerAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalBloodDeductibleAmount", "TotalBloodDeductibleAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalNonLabChargeAmount", "TotalNonLabChargeAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalCoinsuranceAmount", "TotalCoinsuranceAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalHCPCSReportedChargeAmount", "TotalHCPCSReportedChargeAmount",
                false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalHCPCSPayableAmount", "TotalHCPCSPayableAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalDeductibleAmount", "TotalDeductibleAmount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalProfessionalComponentAmount", "TotalProfessionalComponentAmount",
                false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalMSPPatientLiabilityMetAmount", "TotalMSPPatientLiabilityMetAmount",
                false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalPatientReimbursementAmount", "TotalPatientReimbursementAmount",
                false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalPIPClaimCount", "TotalPIPClaimCount", false);
            SQLSetupUtil.AddNode(summaryRootNode, "TotalPIPAdjustmentAmount", "TotalPIPAdjustmentAmount", false);

            TreeNode supplSummaryRootNode = tvwPayment.Nodes.Add("SupplSummary",
                "Supplemental Summary Information");
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalDRGAmount", "TotalDRGAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalFederalSpecificAmount", "TotalFederalSpecificAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalHospitalSpecificAmount", "TotalHospitalSpecificAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalDisproportionateShareAmount", "TotalDisproportionateShareAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalCapitalAmount", "TotalCapitalAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalIndirectMedicalEducationAmount", "TotalIndirectMedicalEducationAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalOutlierDayCount", "TotalOutlierDayCount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalDayOutlierAmount", "TotalDayOutlierAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalCostOutlierAmount", "TotalCostOutlierAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "AverageDRGLengthofStay", "AverageDRGLengthofStay", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalDischargeCount", "TotalDischargeCount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalCostReportDayCount", "TotalCostReportDayCount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalCoveredDayCount", "TotalCoveredDayCount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalNoncoveredDayCount", "TotalNoncoveredDayCount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalMSPPassThroughAmount", "TotalMSPPassThroughAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "AverageDRGweight", "AverageDRGweight", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalPPSCapitalFSPDRGAmount", "TotalPPSCapitalFSPDRGAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalPPSCapitalHSPDRGAmount", "TotalPPSCapitalHSPDRGAmount", false);
            SQLSetupUtil.AddNode(supplSummaryRootNode, "TotalPPSDSHDRGAmount", "TotalPPSDSHDRGAmount", false);

            // ResumeLayout(false) followed by PerformLayout applies the deferred layout once,
            // after all nodes exist. Nodes[0] is always present because PaymentID is added first.
            tvwPayment.ResumeLayout(false);
            tvwPayment.PerformLayout();
            tvwPayment.SelectedNode = tvwPayment.Nodes[0];
        }


        /// <summary>
        /// Builds the claims tree: two root keys, PaymentID and ID, whose display texts name them
        /// as the link to the payment table and the reference for claim adjustments and lines.
        /// Segment groups (TS3, CLP, REF, DTM and so on) follow. Many children are added with plain
        /// Nodes.Add instead of SQLSetupUtil helpers; either way the node's Name is the key, and
        /// the key is what gets exported.
        /// </summary>
        private void FillTreeViewClaims()
        {
            tvwClaims.SuspendLayout();
            tvwClaims.Nodes.Clear();

            SQLSetupUtil.SetRequired(tvwClaims.Nodes.Add("PaymentID", "PaymentID (Key of Payment table)"));
            SQLSetupUtil.SetRequired(tvwClaims.Nodes.Add("ID", "ID (Reference for Claim Level Adjustments And Paid Claim Lines)"));

            // TS3
            TreeNode statisticsRootNode = tvwClaims.Nodes.Add("Statistics", "Statistics (TS3)");
            statisticsRootNode.Nodes.Add("ProviderID", "ProviderID");
            statisticsRootNode.Nodes.Add("FacilityType", "FacilityType");
            statisticsRootNode.Nodes.Add("FiscalPeriodDate", "FiscalPeriodDate");
            statisticsRootNode.Nodes.Add("ClaimCount", "ClaimCount");
            statisticsRootNode.Nodes.Add("PositionInSummary", "PositionInSummary");
            statisticsRootNode.Nodes.Add("TotalCharges", "TotalCharges");

            // CLP
            TreeNode claimRootNode = tvwClaims.Nodes.Add("ClaimData", "Claim Data");
            // A SetRequired node one level down, under ClaimData. ValidateRequiredFields and
            // SelectAllRequiredFieldsInTree both examine root nodes and their direct children by
            // foreground colour, so this depth is still within their reach.
            SQLSetupUtil.SetRequired(claimRootNode.Nodes.Add("ClaimID", "ClaimID"));
            claimRootNode.Nodes.Add("ClaimPositionInFile", "ClaimPositionInFile");
            SQLSetupUtil.AddDefaultNode(claimRootNode, "ClaimStatus", "ClaimStatus");
            claimRootNode.Nodes.Add("ClaimAmount", "ClaimAmount");
            claimRootNode.Nodes.Add("ClaimPaid", "ClaimPaid");
            claimRootNode.Nodes.Add("PatientResponsibility", "PatientResponsibility");
            SQLSetupUtil.AddDefaultNode(claimRootNode, "InsuranceType", "InsuranceType");
            claimRootNode.Nodes.Add("PayersClaimID", "PayersClaimID");
            claimRootNode.Nodes.Add("FacilityTypeCode", "FacilityTypeCode");
            SQLSetupUtil.AddNode(claimRootNode, "ClaimFrequency", false);
            SQLSetupUtil.AddNode(claimRootNode, "DRGCode", false);
            SQLSetupUtil.AddNode(claimRootNode, "DRGWeight", false);
            SQLSetupUtil.AddNode(claimRootNode, "DischargeFraction", false);


            //REF - Other
            TreeNode refRootNode = tvwClaims.Nodes.Add("REF", "REF");
            refRootNode.Nodes.Add("MemberID", "MemberID");
            refRootNode.Nodes.Add("SSN", "SSN");
            refRootNode.Nodes.Add("PolicyNumber", "PolicyNumber");
            refRootNode.Nodes.Add("GroupNumber", "GroupNumber");
            refRootNode.Nodes.Add("PriorAuthNum", "PriorAuthNum");
            refRootNode.Nodes.Add("PreDeterminationNum", "PreDeterminationNum");
            refRootNode.Nodes.Add("RepricedClaimNum", "RepricedClaimNum");
            refRootNode.Nodes.Add("AuthorizationNum", "AuthorizationNum");
            refRootNode.Nodes.Add("ClassofContract", "ClassofContract");
            refRootNode.Nodes.Add("MedicalRecordNum", "MedicalRecordNum");
            refRootNode.Nodes.Add("OrigRefNo", "OrigRefNo");
            SQLSetupUtil.AddNode(refRootNode, "EmployerID", false);
            SQLSetupUtil.AddNode(refRootNode, "OtherInsuredGroupNo", false);
            SQLSetupUtil.AddNode(refRootNode, "AdjRepricedClaimReferenceNo", false);

            //DTM
            TreeNode dtmRootNode = tvwClaims.Nodes.Add("DTM", "DTM");
            dtmRootNode.Nodes.Add("ReceivedDate", "ReceivedDate");
            dtmRootNode.Nodes.Add("StatementBegin", "StatementBegin");
            dtmRootNode.Nodes.Add("StatementEnd", "StatementEnd");
            dtmRootNode.Nodes.Add("ExpirationDate", "ExpirationDate");

            //PER - Other
            TreeNode perRootNode = tvwClaims.Nodes.Add("PER", "PER");
            SQLSetupUtil.AddNode(perRootNode, "ClaimOfficeContact", false);
            SQLSetupUtil.AddNode(perRootNode, "ClaimOfficePhone", false);
            SQLSetupUtil.AddNode(perRootNode, "ClaimOfficeExt", false);
            SQLSetupUtil.AddNode(perRootNode, "ClaimOfficeFax", false);
            SQLSetupUtil.AddNode(perRootNode, "ClaimOfficeEmail", false);

            //AMT - Other
            TreeNode amtRootNode = tvwClaims.Nodes.Add("AMT", "AMT");
            SQLSetupUtil.AddNode(amtRootNode, "CoverageAmount", false);
            SQLSetupUtil.AddNode(amtRootNode, "PatientPaid", false);
            SQLSetupUtil.AddNode(amtRootNode, "DiscountAmount", false);
            SQLSetupUtil.AddNode(amtRootNode, "Tax", false);
            SQLSetupUtil.AddDefaultNode(amtRootNode, "AMTQual1", "AMTQual1");
            SQLSetupUtil.AddNode(amtRootNode, "AMT1", false);
            SQLSetupUtil.AddDefaultNode(amtRootNode, "AMTQual2", "AMTQual2");
            SQLSetupUtil.AddNode(amtRootNode, "AMT2", false);

            //QTY - Other
            TreeNode qtyRootNode = tvwClaims.Nodes.Add("QTY", "QTY");
            SQLSetupUtil.AddDefaultNode(qtyRootNode, "QTYQual1", "QTYQual1");
            SQLSetupUtil.AddNode(qtyRootNode, "QTY1", false);
            SQLSetupUtil.AddDefaultNode(qtyRootNode, "QTYQual2", "QTYQual2");
            SQLSetupUtil.AddNode(qtyRootNode, "QTY2", false);

            //MIA
            TreeNode miaRootNode = tvwClaims.Nodes.Add("MIAGroup", "MIA");
            SQLSetupUtil.AddNode(miaRootNode, "CoveredDaysOrVisitsCount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSOperatingOutlierAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "LifetimePsychiatricDaysCount", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "MIA_ClaimPaymentRemarkCode1", false);
            SQLSetupUtil.AddNode(miaRootNode, "MIA_ClaimPaymentRemarkCode2", false);
            SQLSetupUtil.AddNode(miaRootNode, "MIA_ClaimPaymentRemarkCode3", false);
            SQLSetupUtil.AddNode(miaRootNode, "MIA_ClaimPaymentRemarkCode4", false);
            SQLSetupUtil.AddNode(miaRootNode, "MIA_ClaimPaymentRemarkCode5", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimDisproportionateShareAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimMSPPassthroughAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimPPSCapitalAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSCapitalFSPDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSCapitalHSPDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSCapitalDSHDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "OldCapitalAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSCapitalIMEamount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSOperatingHospitalSpecificDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "CostReportDayCount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSOperatingFederalSpecificDRGAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimPPSCapitalOutlierAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "ClaimIndirectTeachingAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "NonpayableProfessionalComponentAmount", false);
            SQLSetupUtil.AddNode(miaRootNode, "PPSCapitalExceptionAmount", false);
            // The composite MIA column sits beside its parts in the same group. Each node is
            // exported under its own key, so checking both the parts and "MIA" produces both sets
            // of headers.
            SQLSetupUtil.AddNodeOptional(miaRootNode, "MIA", "MIA (composite)");
            
            //MOA
            TreeNode moaRootNode = tvwClaims.Nodes.Add("MOAGroup", "MOA");
            SQLSetupUtil.AddNode(moaRootNode, "ReimbursementRate", false);
            SQLSetupUtil.AddNode(moaRootNode, "ClaimHCPCSPayableAmount", false);
            SQLSetupUtil.AddNode(moaRootNode, "MOA_ClaimPaymentRemarkCode1", false);
            SQLSetupUtil.AddNode(moaRootNode, "MOA_ClaimPaymentRemarkCode2", false);
            SQLSetupUtil.AddNode(moaRootNode, "MOA_ClaimPaymentRemarkCode3", false);
            SQLSetupUtil.AddNode(moaRootNode, "MOA_ClaimPaymentRemarkCode4", false);
            SQLSetupUtil.AddNode(moaRootNode, "MOA_ClaimPaymentRemarkCode5", false);
            SQLSetupUtil.AddNode(moaRootNode, "ClaimESRDPaymentAmount", false);
            SQLSetupUtil.AddNode(moaRootNode, "NonpayableProfComponentAmount", false);
            SQLSetupUtil.AddNodeOptional(moaRootNode, "MOA", "MOA (composite)");

            //Patient

            TreeNode patientRootNode = tvwClaims.Nodes.Add("Patient", "Patient");
            patientRootNode.Nodes.Add("PatientLast", "PatientLast");
            patientRootNode.Nodes.Add("PatientFirst", "PatientFirst");
            SQLSetupUtil.AddNode(patientRootNode, "PatientMiddle", false);
            SQLSetupUtil.AddNode(patientRootNode, "PatientSuffix", false);
            SQLSetupUtil.AddDefaultNode(patientRootNode, "PatientIDQual", "PatientIDQual");
            patientRootNode.Nodes.Add("PatientID", "PatientID");

            //Insured
            TreeNode insuredRootNode = tvwClaims.Nodes.Add("Insured", "Insured");
            insuredRootNode.Nodes.Add("InsuredLast", "InsuredLast");
            insuredRootNode.Nodes.Add("InsuredFirst", "InsuredFirst");
            SQLSetupUtil.AddNode(insuredRootNode, "InsuredMiddle", false);
            SQLSetupUtil.AddNode(insuredRootNode, "InsuredSuffix", false);
            SQLSetupUtil.AddDefaultNode(insuredRootNode, "InsuredIDQual", "InsuredIDQual");
            insuredRootNode.Nodes.Add("InsuredID", "InsuredID");

            //CorrectedInsured
            TreeNode correctedInsuredRootNode = tvwClaims.Nodes.Add("CorrectedInsured", "CorrectedInsured");
            correctedInsuredRootNode.Nodes.Add("CorrectedInsuredLast", "CorrectedInsuredLast");
            correctedInsuredRootNode.Nodes.Add("CorrectedInsuredFirst", "CorrectedInsuredFirst");
            SQLSetupUtil.AddNode(correctedInsuredRootNode, "CorrectedInsuredMiddle", false);
            SQLSetupUtil.AddNode(correctedInsuredRootNode, "CorrectedInsuredSuffix", false);
            SQLSetupUtil.AddDefaultNode(correctedInsuredRootNode, "CorrectedInsuredIDQual", "CorrectedInsuredIDQual");
            correctedInsuredRootNode.Nodes.Add("CorrectedInsuredID", "CorrectedInsuredID");

            //Rendering
            TreeNode renderingRootNode = tvwClaims.Nodes.Add("Rendering", "Rendering");
            renderingRootNode.Nodes.Add("RenderingLast", "RenderingLast");
            renderingRootNode.Nodes.Add("RenderingFirst", "RenderingFirst");
            SQLSetupUtil.AddDefaultNode(renderingRootNode, "RenderingIDQual", "RenderingIDQual");
            renderingRootNode.Nodes.Add("RenderingID", "RenderingID");
            renderingRootNode.Nodes.Add("BlueCrossID", "BlueCrossID");
            renderingRootNode.Nodes.Add("MedicareID", "MedicareID");
            renderingRootNode.Nodes.Add("MedicaidID", "MedicaidID");
            SQLSetupUtil.AddDefaultNode(renderingRootNode, "RendProvOtherIDQual1", "RendProvOtherIDQual1");
            SQLSetupUtil.AddNode(renderingRootNode, "RendProvOtherID1", false);
            SQLSetupUtil.AddDefaultNode(renderingRootNode, "RendProvOtherIDQual2", "RendProvOtherIDQual2");
            SQLSetupUtil.AddNode(renderingRootNode, "RendProvOtherID2", false);

            //CrossOverPayer
            TreeNode crossOverPayerRootNode = tvwClaims.Nodes.Add("CrossOverPayer", "CrossOverPayer");
            crossOverPayerRootNode.Nodes.Add("CrossOverPayerName", "CrossOverPayerName");
            SQLSetupUtil.AddDefaultNode(crossOverPayerRootNode, "CrossOverPayerIDQual", "CrossOverPayerIDQual");
            crossOverPayerRootNode.Nodes.Add("CrossOverPayerID", "CrossOverPayerID");

            //CorrectedPayer
            TreeNode correctedPayerRootNode = tvwClaims.Nodes.Add("CorrectedPayer", "CorrectedPayer");
            SQLSetupUtil.AddNode(correctedPayerRootNode, "CorrectedPayerName", false);
            SQLSetupUtil.AddDefaultNode(correctedPayerRootNode, "CorrectedPayerIDQual", "CorrectedPayerIDQual");
            SQLSetupUtil.AddNode(correctedPayerRootNode, "CorrectedPayerID", false);

            //OtherSubscriber
            TreeNode otherSubscriberRootNode = tvwClaims.Nodes.Add("OtherSubscriber", "OtherSubscriber");
            SQLSetupUtil.AddNode(otherSubscriberRootNode, "OtherSubscriberLast", false);
            SQLSetupUtil.AddNode(otherSubscriberRootNode, "OtherSubscriberFirst", false);
            SQLSetupUtil.AddNode(otherSubscriberRootNode, "OtherSubscriberMiddle", false);
            SQLSetupUtil.AddNode(otherSubscriberRootNode, "OtherSubscriberSuffix", false);
            SQLSetupUtil.AddDefaultNode(otherSubscriberRootNode, "OtherSubscriberIDQual", "OtherSubscriberIDQual");
            SQLSetupUtil.AddNode(otherSubscriberRootNode, "OtherSubscriberID", false);
                
            tvwClaims.ResumeLayout(false);
            tvwClaims.PerformLayout();
            // Nodes[0] is the PaymentID root added at the start, so the tree opens with the key
            // column selected.
            tvwClaims.SelectedNode = tvwClaims.Nodes[0];
            
        }

        /// <summary>
        /// The provider adjustments tree is flat: every node is a root leaf. As a result,
        /// GetOnlySelectedFieldsInTree exports each checked node directly, and SelectChildNodes
        /// never has children to cascade to.
        /// </summary>
        private void FillTreeViewPLB()
        {
            tvwProviderAdjustments.SuspendLayout();
            tvwProviderAdjustments.Nodes.Clear();

            // Added with plain Nodes.Add. ValidateFields does not examine this tree, so nothing
            // forces PaymentID on before a save or an export.
            tvwProviderAdjustments.Nodes.Add("PaymentID", "PaymentID (Key of Payment Table)");
            // PLB
            tvwProviderAdjustments.Nodes.Add("ProviderID", "ProviderID");
            tvwProviderAdjustments.Nodes.Add("FiscalPeriodDate", "FiscalPeriodDate");
            tvwProviderAdjustments.Nodes.Add("AdjustmentReason", "AdjustmentReason");
            tvwProviderAdjustments.Nodes.Add("AdjustmentIdentifier", "AdjustmentIdentifier");
            tvwProviderAdjustments.Nodes.Add("AdjustmentAmount", "AdjustmentAmount");


            tvwProviderAdjustments.ExpandAll();
            tvwProviderAdjustments.ResumeLayout(false);
            tvwProviderAdjustments.PerformLayout();
        }

        /// <summary>
        /// Builds the claim lines tree: two SetRequired root keys (ClaimID and LineId), followed by
        /// the SVC, DTP, REF, AMT and QTY groups. Unlike the payment and claims trees, no
        /// SelectedNode is set after layout.
        /// </summary>
        private void FillTreeViewLines()
        {
            tvwClaimLines.SuspendLayout();
            tvwClaimLines.Nodes.Clear();
            SQLSetupUtil.SetRequired(tvwClaimLines.Nodes.Add("ClaimID", "ClaimID (Key of Claim Table)"));
            // Exported exactly as spelled, "LineId", because headers use the node key.
            SQLSetupUtil.SetRequired(tvwClaimLines.Nodes.Add("LineId", "Reference for Paid Claim Line Adjustment"));

            // SVC
            TreeNode rootNode = tvwClaimLines.Nodes.Add("SVC", "SVC");
            SQLSetupUtil.AddDefaultNode(rootNode, "ProcedureCodeQual", "ProcedureCodeQual");
            SQLSetupUtil.AddNode(rootNode, "ProcedureCode", false);
            SQLSetupUtil.AddNode(rootNode, "ProcedureModifier1", false);
            SQLSetupUtil.AddNode(rootNode, "ProcedureModifier2", false);
            SQLSetupUtil.AddNode(rootNode, "ProcedureModifier3", false);
            SQLSetupUtil.AddNode(rootNode, "ProcedureModifier4", false);
            SQLSetupUtil.AddNode(rootNode, "ChargedAmount", false);
            SQLSetupUtil.AddNode(rootNode, "PaidAmount", false);
            SQLSetupUtil.AddNode(rootNode, "RevenueCode", false);
            SQLSetupUtil.AddNode(rootNode, "UnitsPaid", false);
            SQLSetupUtil.AddDefaultNode(rootNode, "SubmittedProcedureCodeQual", "SubmittedProcedureCodeQual");
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureCode", false);
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureModifier1", false);
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureModifier2", false);
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureModifier3", false);
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureModifier4", false);
            SQLSetupUtil.AddNode(rootNode, "SubmittedProcedureCodeDesc", false);
            SQLSetupUtil.AddNode(rootNode, "UnitsCharged", false);


            //DTP - Other
            TreeNode dtpRootNode = tvwClaimLines.Nodes.Add("DTP", "DTP");
            SQLSetupUtil.AddNode(dtpRootNode, "ServiceDate", false);
            SQLSetupUtil.AddNode(dtpRootNode, "ServicePeriodStart", false);
            SQLSetupUtil.AddNode(dtpRootNode, "ServicePeriodEnd", false);

            //REF - Other
            TreeNode refRootNode = tvwClaimLines.Nodes.Add("REF", "REF");
            SQLSetupUtil.AddNode(refRootNode, "ProviderControlNo", "ProviderControlNo", false);
            SQLSetupUtil.AddNode(refRootNode, "AuthNo", "AuthNo", false);
            SQLSetupUtil.AddNode(refRootNode, "AttachmentCode", "AttachmentCode", false);
            SQLSetupUtil.AddNode(refRootNode, "LocationNumber", "LocationNumber", false);
            SQLSetupUtil.AddNode(refRootNode, "PriorAuthNo", "PriorAuthNo", false);
            SQLSetupUtil.AddNode(refRootNode, "HealthcarePolicyID", "HealthcarePolicyID", false);
            SQLSetupUtil.AddNode(refRootNode, "APGNumber", "APGNumber", false);
            SQLSetupUtil.AddNode(refRootNode, "AmbPaymentClassification", "AmbPaymentClassification", false);
            SQLSetupUtil.AddNode(refRootNode, "PredeterminationOfBenefitsID", "PredeterminationOfBenefitsID", false);
            SQLSetupUtil.AddNode(refRootNode, "RateCodeNo", "RateCodeNo", false);
            SQLSetupUtil.AddNode(refRootNode, "StateLicenseNo", "StateLicenseNo", false);
            SQLSetupUtil.AddNode(refRootNode, "BlueCrossProviderNo", "BlueCrossProviderNo", false);
            SQLSetupUtil.AddNode(refRootNode, "BlueShieldProviderNo", "BlueShieldProviderNo", false);
            SQLSetupUtil.AddNode(refRootNode, "MedicareProviderNo", "MedicareProviderNo", false);
            SQLSetupUtil.AddNode(refRootNode, "MedicaidProviderNo", "MedicaidProviderNo", false);
            SQLSetupUtil.AddNode(refRootNode, "ProviderUPIN", "ProviderUPIN", false);
            SQLSetupUtil.AddNode(refRootNode, "CHAMPUS_ID", "CHAMPUS_ID", false);
            SQLSetupUtil.AddNode(refRootNode, "FacilityID", "FacilityID", false);
            SQLSetupUtil.AddNode(refRootNode, "NCPDPPharmacyNo", "NCPDPPharmacyNo", false);
            SQLSetupUtil.AddNode(refRootNode, "ProviderCommercialNo", "ProviderCommercialNo", false);
            SQLSetupUtil.AddNode(refRootNode, "NationalProviderID", "NationalProviderID", false);
            SQLSetupUtil.AddNode(refRootNode, "SSN", "SSN", false);
            SQLSetupUtil.AddNode(refRootNode, "FedTaxID", "FedTaxID", false);

            //AMT - Other
            TreeNode amtRootNode = tvwClaimLines.Nodes.Add("AMT", "AMT");
            SQLSetupUtil.AddNode(amtRootNode, "AllowedAmount", false);
            SQLSetupUtil.AddNode(amtRootNode, "Tax", false);
            SQLSetupUtil.AddDefaultNode(amtRootNode, "AMTQual1", "AMTQual1");
            SQLSetupUtil.AddNode(amtRootNode, "AMT1", false);
            SQLSetupUtil.AddDefaultNode(amtRootNode, "AMTQual2", "AMTQual2");
            SQLSetupUtil.AddNode(amtRootNode, "AMT2", false);

            //QTY - Other
            TreeNode qtyRootNode = tvwClaimLines.Nodes.Add("QTY", "QTY");
            SQLSetupUtil.AddDefaultNode(qtyRootNode, "QTYQual1", "QTYQual1");
            SQLSetupUtil.AddNode(qtyRootNode, "QTY1", false);
            SQLSetupUtil.AddDefaultNode(qtyRootNode, "QTYQual2", "QTYQual2");
            SQLSetupUtil.AddNode(qtyRootNode, "QTY2", false);

            // A root leaf with no children, so it is exported on its own as "RemarkCodes" whenever
            // it is checked.
            tvwClaimLines.Nodes.Add("RemarkCodes", "RemarkCodes");

            tvwClaimLines.ResumeLayout(false);
            tvwClaimLines.PerformLayout();
        }

        /// <summary>
        /// The claim adjustments tree is built entirely through SQLSetupUtil overloads that take
        /// the TreeView instead of a parent node. ClaimID is listed first, so it becomes the first
        /// header of this table.
        /// </summary>
        private void FillTreeViewClaimAdjustments()
        {
            tvwClaimAdjustments.SuspendLayout();
            tvwClaimAdjustments.Nodes.Clear();

            SQLSetupUtil.AddNode(tvwClaimAdjustments, "ClaimID", "ClaimID (Key of Claim Table)");
            // CAS
            SQLSetupUtil.AddDefaultNode(tvwClaimAdjustments, "AdjustmentGroup", "AdjustmentGroup");
            SQLSetupUtil.AddNode(tvwClaimAdjustments, "AdjustmentReason", "AdjustmentReason");
            SQLSetupUtil.AddNode(tvwClaimAdjustments, "AdjustmentAmount", "AdjustmentAmount");
            SQLSetupUtil.AddNode(tvwClaimAdjustments, "AdjustmentQty", "AdjustmentQty");

            tvwClaimAdjustments.ExpandAll();
            tvwClaimAdjustments.ResumeLayout(false);
            tvwClaimAdjustments.PerformLayout();
        }

        /// <summary>
        /// A flat list like the provider adjustments tree, keyed by LineID. AdjustmentGroup goes
        /// through AddDefaultNode and the remaining columns through Nodes.Add.
        /// </summary>
        private void FillTreeViewLineAdjustments()
        {
            tvwLineAdjustments.SuspendLayout();
            tvwLineAdjustments.Nodes.Clear();

            tvwLineAdjustments.Nodes.Add("LineID", "LineID (Key of Claim Line Table)");
            // CAS
            SQLSetupUtil.AddDefaultNode(tvwLineAdjustments, "AdjustmentGroup", "AdjustmentGroup");
            tvwLineAdjustments.Nodes.Add("AdjustmentReason", "AdjustmentReason");
            tvwLineAdjustments.Nodes.Add("AdjustmentAmount", "AdjustmentAmount");
            tvwLineAdjustments.Nodes.Add("AdjustmentQty", "AdjustmentQty");

            tvwLineAdjustments.ExpandAll();
            tvwLineAdjustments.ResumeLayout(false);
            tvwLineAdjustments.PerformLayout();
        }
        //Button Save
        private void CmdSaveFields_Click(object sender, EventArgs e)
        {
            // Saving is refused until every red node in the payment, claims and claim line trees
            // is checked. The three adjustment trees are saved however they stand.
            if (!ValidateFields())
            {
                HIPAAMessageBox.ShowWarning("Please select all the required field(s)", "Warning");
                return;
            }

            // Each tree's checked nodes are stored under the same key CheckSelectedFields reads on
            // the next load.
            _reg.SetFieldInArray("PaymentNodesFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwPayment));
            _reg.SetFieldInArray("ClaimNodesFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwClaims));
            _reg.SetFieldInArray("ClaimLinesNodesFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwClaimLines));

            _reg.SetFieldInArray("ClaimLevelAdjustmentFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwClaimAdjustments));
            _reg.SetFieldInArray("ProviderLevelAdjustmentFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwProviderAdjustments));
            _reg.SetFieldInArray("LineLevelAdjustmentFieldsImport", SQLSetupUtil.CheckedNodesInArrays(tvwLineAdjustments));
            // The button is disabled directly rather than through Dirty, so _dirty keeps its
            // value. The next AfterCheck sets Dirty to true and re-enables the button.
            cmdSaveFields.Enabled = false;
        }
        //Button empty file
        private void CmdEmptyFile_Click(object sender, EventArgs e)
        {
            // The same required-field check as Save, so a template is never produced while a red
            // node in the main trees is unchecked.
            if (!ValidateFields())
            {
                HIPAAMessageBox.ShowWarning("Please select all the required field(s)", "Warning");
                return;
            }
            // Must run before either writer, because both read only treeViewSelectedField. Without
            // this call they would use whatever the previous click loaded. optXlsx decides the
            // format; when it is unchecked, the CSV writer runs.
            LoadSelectedField();
            //if condition is ExcelChecked then call method to create excel
            if (optXlsx.Checked)
                CreateEmptyExcelFile();
            else
                CreateEmptyCSVFile();
        }

        //Button cancel
        private void CmdCancel_Click(object sender, EventArgs e)
        {
            // cmdCancel also carries DialogResult.Cancel, which by itself closes a form shown with
            // ShowDialog. Close covers the form when it is shown without ShowDialog.
            Close();
        }

        //Button help
        private void CmdHelp_Click(object sender, EventArgs e)
        {
        }
        //CheckBox show selected field only
        private void ChkSelectedOnly_CheckedChanged(object sender, EventArgs e)
        {
            // When turned on, removes unchecked nodes from the three main trees and leaves the
            // adjustment trees alone. When turned off, snapshots the current checks into the three
            // arrays and rebuilds all six trees. The rebuilt trees get their checks through
            // CheckSelectedFields with the _reg keys; the snapshot arrays are not passed into the
            // rebuild.
            if (chkSelectedOnly.Checked)
                ShowOnlySelectedFields();
            else
            {
                CheckedNodesInArrays();
                FillTreeViewAndCheck();
            }
        }

        /// <summary>
        /// Uses the same SQLSetupUtil.CheckedNodesInArrays call that CmdSaveFields_Click uses to
        /// produce the registry values, but only for the three main trees.
        /// </summary>
        private void CheckedNodesInArrays()
        {
            paymentNodes = SQLSetupUtil.CheckedNodesInArrays(tvwPayment);
            claimsNodes = SQLSetupUtil.CheckedNodesInArrays(tvwClaims);
            claimLinesNodes = SQLSetupUtil.CheckedNodesInArrays(tvwClaimLines);
        }

        /// <summary>
        /// Cascade first, then mark dirty. Dirty is set even when SelectChildNodes returns early
        /// for a check made from code, which is why Load resets it afterwards.
        /// </summary>
        private void TvwPayment_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void TvwClaims_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void TvwClaimLines_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        //ClaimAdjusment
        private void TvwClaimAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }
        //ProviderAdjustment
        private void TvwProviderAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }
        //Adjustment
        private void TvwLineAdjustments_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }



        /// <summary>
        /// Keeps group and child checks consistent after a user action. A click on a root node
        /// copies its state to all of its direct children; a click on a child always checks its
        /// parent.
        /// </summary>
        private void SelectChildNodes(TreeViewEventArgs e)
        {
            // AfterCheck reports TreeViewAction.Unknown when Checked is set from code. Returning
            // here stops the assignments below, and those made by the required-field pass, from
            // re-entering this method for every child and parent they touch.
            if (e.Action == TreeViewAction.Unknown)
                return;

            // Example: unticking "Payer Information" unticks PayerName through PayerWebsite. Only
            // direct children are visited, which is all the two-level trees here contain.
            if (e.Node.Parent == null)
            {
                var parentIsChecked = e.Node.Checked;
                foreach (var child in e.Node.Nodes)
                {
                    // Enumerating TreeNodeCollection with var yields object, so the element is
                    // type-checked before it is cast to TreeNode.
                    if(child is TreeNode)
                    {
                        ((TreeNode)child).Checked = parentIsChecked;
                    }
                }
            }
            else
            {
                // The parent is checked even when the child was unticked, so a group stays ticked
                // once any of its children has been touched; unticking the last child does not
                // clear it. Group keys are not picked up by GetOnlySelectedFieldsInTree.
                e.Node.Parent.Checked = true;
            }
        }


        /// <summary>
        /// Replaces all six lists with fresh ones built from the trees' current checks. The order
        /// of the assignments does not matter because each list comes from a different tree.
        /// </summary>
        private void LoadSelectedField()
        {
            treeViewSelectedField.PaymentFields = GetOnlySelectedFieldsInTree(tvwPayment);
            treeViewSelectedField.ProviderAdjustmentsFields = GetOnlySelectedFieldsInTree(tvwProviderAdjustments);
            treeViewSelectedField.ClaimsFields = GetOnlySelectedFieldsInTree(tvwClaims);

            treeViewSelectedField.ClaimAdjustmentsFields = GetOnlySelectedFieldsInTree(tvwClaimAdjustments);
            treeViewSelectedField.ClaimLinesFields = GetOnlySelectedFieldsInTree(tvwClaimLines);
            treeViewSelectedField.LineAdjustmentsFields = GetOnlySelectedFieldsInTree(tvwLineAdjustments);
        }
        /// <summary>
        /// Create empty excel file for user to fill data
        /// </summary>
        private void CreateEmptyExcelFile()
        {
            // Writes header-only workbooks. A multi-sheet workbook, a single-sheet workbook, or
            // both are produced, depending on the two sheet options. Any exception, such as a
            // target file that is open elsewhere, is shown as an error message instead of
            // propagating.
            try
            {
                // Both options can be unchecked after switching to CSV and back, because
                // optXlsx_CheckedChanged re-enables them but does not check either one.
                if (!chkSingleSheet.Checked && !chkMultiSheet.Checked)
                {
                    HIPAAMessageBox.ShowWarning("Please select Excel sheet type", "Warning");
                    return;
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = "ExcelPayments.xlsx",
                    Filter = "Excel files (*.xlsx)|*.xlsx"
                };

                // Cancelling the dialog writes nothing and shows no message.
                if (saveFileDialog.ShowDialog() != DialogResult.OK){
                    return;
                }
                    
                string fileNameSingleSheet = saveFileDialog.FileName;
                string fileNameMultiSheet = saveFileDialog.FileName;
                
                // When both workbooks are wanted, the names are split so the second does not
                // overwrite the first. For example, "ExcelPayments.xlsx" becomes
                // "ExcelPayments_SingleSheet.xlsx" and "ExcelPayments_MultipleSheet.xlsx". With
                // only one option checked, the chosen name is used unchanged.
                if(chkSingleSheet.Checked && chkMultiSheet.Checked)
                {
                    var fileNameWithoutExtenion = System.IO.Path.GetFileNameWithoutExtension(fileNameSingleSheet);
                    fileNameSingleSheet = fileNameSingleSheet.Replace(fileNameWithoutExtenion + ".", fileNameWithoutExtenion + "_SingleSheet.");
                    fileNameMultiSheet = fileNameMultiSheet.Replace(fileNameWithoutExtenion + ".", fileNameWithoutExtenion + "_MultipleSheet.");
                }

                if (chkMultiSheet.Checked)
                {
                    // An existing file is deleted so the package starts from an empty workbook.
                    // Otherwise ExcelPackage would load the old file, and adding sheets with names
                    // it already holds would throw.
                    if (System.IO.File.Exists(fileNameMultiSheet)) System.IO.File.Delete(fileNameMultiSheet);
                    CreateExcelDoc(fileNameMultiSheet);
                }
                // Runs after the multi-sheet workbook. CreateExcelDocSingleSheet inserts marker
                // names at index 0 of the field lists it reads from treeViewSelectedField.
                if (chkSingleSheet.Checked)
                {
                    if (System.IO.File.Exists(fileNameSingleSheet)) System.IO.File.Delete(fileNameSingleSheet);
                    CreateExcelDocSingleSheet(fileNameSingleSheet);
                }

                // Reached only after every requested workbook has been saved. If the first save
                // throws, the second is not attempted, and the user sees the catch block's error
                // instead.
                HIPAAMessageBox.ShowSuccess("Excel file created successfully!", "Success");

            }
            catch(Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Puts all six tables on one worksheet, "Sheet1", one table per row. Rows 1 to 6 hold
        /// payment, provider adjustments, claims, claim adjustments, claim lines and line
        /// adjustments. Column A holds the table marker such as "#EDI_PaidClaims#", and the field
        /// keys follow from column B onward, the same marker-first layout the CSV rows use.
        /// </summary>
        private void CreateExcelDocSingleSheet(string fileName)
        {
            List<string> paymentFields = treeViewSelectedField.PaymentFields;
            List<string> providerAdjFields = treeViewSelectedField.ProviderAdjustmentsFields;
            List<string> claimsFields = treeViewSelectedField.ClaimsFields;
            List<string> claimAdjFields = treeViewSelectedField.ClaimAdjustmentsFields;
            List<string> claimLinesFields = treeViewSelectedField.ClaimLinesFields;
            List<string> lineAdjFields = treeViewSelectedField.LineAdjustmentsFields;

            using (ExcelPackage excelPackage = new ExcelPackage(new System.IO.FileInfo(fileName)))
            {
                Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

                // Each marker goes in at index 0, which shifts every field key one column to the
                // right. For example, payment keys PaymentID and FileDate end up in B1 and C1,
                // with the marker in A1.
                paymentFields.Insert(0, "#EDI_ClaimPayment#");
                providerAdjFields.Insert(0, "#EDI_ProviderLevelAdjustments#");
                claimsFields.Insert(0, "#EDI_PaidClaims#");
                claimAdjFields.Insert(0, "#EDI_ClaimLevelAdjustments#");
                claimLinesFields.Insert(0, "#EDI_PaidClaimLines#");
                lineAdjFields.Insert(0, "#EDI_PaidClaimLineAdj#");

                // GetWorkSheet writes only the values, so the dictionary keys just have to be
                // distinct; Add throws on a duplicate.
                dic.Add("EDI_ClaimPayment",paymentFields);
                dic.Add("EDI_ProviderLevelAdjustments", providerAdjFields);
                dic.Add("EDI_PaidClaims", claimsFields);
                dic.Add("EDI_ClaimLevelAdjustments", claimAdjFields);
                dic.Add("EDI_PaidClaimLines", claimLinesFields);
                dic.Add("EDI_PaidClaimLineAdj", lineAdjFields);

                GetWorkSheet(excelPackage, "Sheet1", dic);

                excelPackage.Save();
            }
        }
        /// <summary>
        /// Writes one row per dictionary entry and one column per string, starting at A1. For
        /// example, the second entry ["#EDI_ProviderLevelAdjustments#", "PaymentID",
        /// "AdjustmentAmount"] lands in A2, B2 and C2. Worksheets.Add throws if the package already
        /// has a sheet with this name.
        /// </summary>
        private ExcelWorksheet GetWorkSheet(ExcelPackage excelPackage, string sheetName, Dictionary<string,List<string>> dic)
        {
            ExcelWorksheet excelWorksheet = excelPackage.Workbook.Worksheets.Add(sheetName);
            excelWorksheet.View.ShowGridLines = true;

            int row = 1;
            foreach(KeyValuePair<string, List<string>> keyValuePair in dic)
            {
                var i = 1;
                foreach (string f in keyValuePair.Value)
                {
                    // The column letter comes from the 1-based index i and the row from the
                    // entry's position. For example, i = 3 in the second entry gives "C2".
                    string cellReference = GetExcelColumnName(i) + row.ToString();
                    excelWorksheet.Cells[cellReference].Value = f;
                    // The column is autofitted right after each cell is written, using the text in
                    // that one cell.
                    excelWorksheet.Cells[cellReference].AutoFitColumns();

                    i++;
                }
                row++;
            }
            return excelWorksheet;
        }

        /// <summary>
        /// Multi-sheet layout: six named worksheets, each holding one header row of field keys
        /// starting at A1. Unlike the single-sheet layout and the CSV, no "#EDI_...#" marker cells
        /// are written.
        /// </summary>
        private void CreateExcelDoc(string fileName)
        {
            using (ExcelPackage excelPackage = new ExcelPackage(new System.IO.FileInfo(fileName)))
            {
                var worksheetPayment = GetWorkSheet(excelPackage, "Payment", treeViewSelectedField.PaymentFields);
                var worksheetProviderAdj = GetWorkSheet(excelPackage, "ProviderAdjustment", treeViewSelectedField.ProviderAdjustmentsFields);
                var worksheetPaidClaims = GetWorkSheet(excelPackage, "PaidClaims", treeViewSelectedField.ClaimsFields);
                var worksheetClaimLevelAdj = GetWorkSheet(excelPackage, "ClaimLevelAdjustment", treeViewSelectedField.ClaimAdjustmentsFields);
                var worksheetPaidClaimLine = GetWorkSheet(excelPackage, "PaidClaimLine", treeViewSelectedField.ClaimLinesFields);
                var worksheetPaidClaimLineAdj = GetWorkSheet(excelPackage, "PaidClaimLineAdjustment", treeViewSelectedField.LineAdjustmentsFields);

                excelPackage.Save();
            }
        }

        /// <summary>
        /// Header-row writer for the multi-sheet layout. Field i goes to column i of row 1, so an
        /// empty list leaves the sheet blank but still adds it.
        /// </summary>
        private ExcelWorksheet GetWorkSheet(ExcelPackage excelPackage, string sheetName, List<string> fields)
        {
            ExcelWorksheet excelWorksheet = excelPackage.Workbook.Worksheets.Add(sheetName);
            excelWorksheet.View.ShowGridLines = true;

            int i = 1;
            foreach (string f in fields)
            {
                string cellReference = GetExcelColumnName(i) + "1";
                excelWorksheet.Cells[cellReference].Value = f;
                excelWorksheet.Cells[cellReference].AutoFitColumns();

                i = i + 1;
            }

            return excelWorksheet;
        }
        /// <summary>
        /// Turns a 1-based column number into spreadsheet letters using base 26 with no zero digit.
        /// Trace for 28: modulo = 27 % 26 = 1 gives "B", dividend = (28 - 1) / 26 = 1; then modulo
        /// = 0 gives "A", dividend = 0; result "AB". For 26: modulo 25 gives "Z" and dividend (26 -
        /// 25) / 26 = 0, so "Z". An input of 0 or below skips the loop and returns an empty string.
        /// </summary>
        private string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar('A' + modulo).ToString() + columnName;
                dividend = ((dividend - modulo) / 26);
            }

            return columnName;
        }


        /// <summary>
        /// Builds an Open XML SDK cell whose text is stored inline instead of in the shared string
        /// table. No CellReference is set, so whoever places the cell in a row has to supply one.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Cell AddCellWithText(string text)
        {
            DocumentFormat.OpenXml.Spreadsheet.Cell c = new DocumentFormat.OpenXml.Spreadsheet.Cell();
            c.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.InlineString;
            DocumentFormat.OpenXml.Spreadsheet.InlineString fo_inlinestring1 = new DocumentFormat.OpenXml.Spreadsheet.InlineString();
            DocumentFormat.OpenXml.Spreadsheet.Text t = new DocumentFormat.OpenXml.Spreadsheet.Text();
            t.Text = text;
            fo_inlinestring1.AppendChild(t);
            c.AppendChild(fo_inlinestring1);
            return c;
        }

        /// <summary>
        /// Collects the keys (TreeNode.Name) of checked nodes in tree order. Keys are used rather
        /// than display texts, so a label edited in the tree does not change the header. Example: a
        /// checked PaymentID root and a checked FileDate under "File Level Data" give ["PaymentID",
        /// "FileDate"]. An empty tree or no checks gives an empty list, never null.
        /// </summary>
        private List<string> GetOnlySelectedFieldsInTree(TreeView treeView)
        {
            List<string> fields = new List<string>();

            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                var node = treeView.Nodes[i];
                // A root without children is itself a column. A root with children is only a
                // container and contributes its checked children instead.
                if (node.Nodes.Count == 0)
                {
                    if (node.Checked)
                    {
                        fields.Add(node.Name);
                    }
                }
                else
                {
                    // The group node's own check state is ignored here. A checked child is
                    // exported even under an unchecked group, and nodes deeper than one level
                    // below the root are not visited.
                    for (int nodeIndex = 0; nodeIndex < node.Nodes.Count; nodeIndex++)
                    {
                        var subNode = node.Nodes[nodeIndex];

                        if (subNode.Checked)
                        {
                            fields.Add(subNode.Name);
                        }
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Compared with each clicked node's Tag, converted to a string, in the NodeMouseClick
        /// handlers to decide whether the floating description window opens.
        /// </summary>
        public static string DefaultValue = "DefaultValue";

        /// <summary>
        /// Only the payment, claims and claim line trees are validated. &amp;&amp; short-circuits,
        /// so evaluation stops at the first tree that fails.
        /// </summary>
        private bool ValidateFields()
        {
            return ValidateRequiredFields(tvwPayment) && ValidateRequiredFields(tvwClaims) && ValidateRequiredFields(tvwClaimLines);
        }

        /// <summary>
        /// Treats any root node or direct child whose ForeColor is exactly Color.Red as required,
        /// and returns false if any of them is unchecked. A tree with no red nodes returns true.
        /// </summary>
        private bool ValidateRequiredFields(TreeView treeView)
        {
            bool useThisRow = true;
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                var node = treeView.Nodes[i];
                if (node.Nodes.Count > 0)
                {
                    for (int nodeIndex = 0; nodeIndex < node.Nodes.Count; nodeIndex++)
                    {
                        var subNode = node.Nodes[nodeIndex];

                        // This break leaves only the inner loop over the group's children. The
                        // outer loop keeps running, but useThisRow is never set back to true, so
                        // the result stays false.
                        if (subNode.ForeColor == Color.Red && !subNode.Checked)
                        {
                            useThisRow = false;
                            break;
                        }
                    }
                }
                else
                {
                    if (node.ForeColor == Color.Red && !node.Checked)
                    {
                        useThisRow = false;
                        break;
                    }
                }
            }
            return useThisRow;
        }

        /// <summary>
        /// Select All and Clear for each tree delegate entirely to SQLSetupUtil. Whether the
        /// resulting check changes set Dirty depends on the AfterCheck events they raise.
        /// </summary>
        private void BtnSelectPayment_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwPayment);
        }

        private void BtnSelectNoPayment_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwPayment);
        }

        private void BtnSelectClaims_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwClaims);
        }

        private void BtnSelectNoClaims_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwClaims);
        }

        private void BtnSelectLines_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwClaimLines);
        }

        private void BtnSelectNoLines_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwClaimLines);
        }

        /// <summary>
        /// This function used to display only selected fields
        /// </summary>
        private void ShowOnlySelectedFields()
        {
            // Pruning is applied only to the three main trees. The adjustment trees keep all of
            // their nodes while "Show selected Fields only" is on.
            ShowOnlySelectedFieldsInTree(tvwPayment);
            ShowOnlySelectedFieldsInTree(tvwClaims);
            ShowOnlySelectedFieldsInTree(tvwClaimLines);
        }

        /// <summary>
        /// This function used to display only selected fields
        /// </summary>
        /// <param name="treeView">TreeView</param>
        private void ShowOnlySelectedFieldsInTree(TreeView treeView)
        {
            // Iterates from the end so that removing a node does not shift the indexes of nodes
            // not yet visited. Removing nodes raises no AfterCheck, so Dirty is unaffected.
            for (int i = treeView.Nodes.Count - 1; i >= 0; i--)
            {
                var node = treeView.Nodes[i];
                if (node.Nodes.Count > 0)
                {
                    for (int nodeIndex = node.Nodes.Count - 1; nodeIndex >= 0; nodeIndex--)
                    {
                        var subNode = node.Nodes[nodeIndex];

                        if (!subNode.Checked)
                        {
                            subNode.Remove();
                        }
                    }
                    // A group is removed once none of its children remain, regardless of whether
                    // the group itself is checked. A group that keeps at least one checked child
                    // stays.
                    if (node.Nodes.Count == 0)
                    {
                        node.Remove();
                    }
                }
                else
                {
                    if (!node.Checked)
                    {
                        node.Remove();
                    }
                }
            }
        }


        /// <summary>
        /// This function used to select all required fields
        /// </summary>
        /// <param name="treeView">TreeView</param>
        private void SelectAllRequiredFieldsInTree(TreeView treeView)
        {

            // Checks every red root leaf and every red direct child in the tree. Iterating from
            // the end is not needed here, because nothing is removed, but it does no harm.
            for (int i = treeView.Nodes.Count - 1; i >= 0; i--)
            {
                var node = treeView.Nodes[i];
                if (node.Nodes.Count > 0)
                {
                    for (int nodeIndex = node.Nodes.Count - 1; nodeIndex >= 0; nodeIndex--)
                    {
                        var subNode = node.Nodes[nodeIndex];

                        if (subNode.ForeColor == Color.Red)
                        {
                            // These checks are made from code, so SelectChildNodes returns early
                            // and ticking the parent does not cascade. The sibling columns of a
                            // required child keep whatever state they had.
                            subNode.Checked = true;
                            node.Checked = true;
                            // The group is expanded so that the required child it contains is
                            // visible on load.
                            node.ExpandAll();
                        }
                    }
                }
                else
                {
                    if (node.ForeColor == Color.Red)
                    {
                        node.Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Create CSV empty excel file
        /// </summary>
        private void CreateEmptyCSVFile()
        {
            // Writes a CSV template with six header rows, one per table, each starting with its
            // "#EDI_...#" marker followed by the selected keys.
            try
            {
                List<string> paymentFields = treeViewSelectedField.PaymentFields;
                List<string> providerAdjFields = treeViewSelectedField.ProviderAdjustmentsFields;
                List<string> claimsFields = treeViewSelectedField.ClaimsFields;
                List<string> claimAdjFields = treeViewSelectedField.ClaimAdjustmentsFields;
                List<string> claimLinesFields = treeViewSelectedField.ClaimLinesFields;
                List<string> lineAdjFields = treeViewSelectedField.LineAdjustmentsFields;

                // Only the payment, claims and claim line lists must be non-empty; adjustment rows
                // may come out as a bare marker. The check runs before the save dialog, so no path
                // is asked for when nothing would be written. The Excel path has no equivalent
                // check.
                if (paymentFields.Count == 0 || claimsFields.Count == 0 || claimLinesFields.Count == 0)
                {
                    HIPAAMessageBox.ShowWarning("Please select field(s) to create CSV file", "Warning");
                    return;
                }

                // Example: paymentFields ["PaymentID", "FileDate"] gives
                // "#EDI_ClaimPayment#,PaymentID,FileDate". An empty list gives
                // "#EDI_ClaimPayment#," with a trailing comma, which the TrimEnd below removes.
                string paymentHeader = string.Format("#EDI_ClaimPayment#,{0}", string.Join(",", paymentFields));
                string providerAdjHeader = string.Format("#EDI_ProviderLevelAdjustments#,{0}", string.Join(",", providerAdjFields));
                string claimsHeader = string.Format("#EDI_PaidClaims#,{0}", string.Join(",", claimsFields));
                string claimAdjHeader = string.Format("#EDI_ClaimLevelAdjustments#,{0}", string.Join(",", claimAdjFields));
                string claimLinesHeader = string.Format("#EDI_PaidClaimLines#,{0}", string.Join(",", claimLinesFields));
                string lineAdjHeader = string.Format("#EDI_PaidClaimLineAdj#,{0}", string.Join(",", lineAdjFields));

                // TrimEnd(',') strips the trailing comma left by an empty list, so an empty
                // provider adjustments row becomes just "#EDI_ProviderLevelAdjustments#". The rows
                // are joined with Environment.NewLine for now and converted when written.
                string headers = 
                    paymentHeader.TrimEnd( ',' ) + Environment.NewLine + 
                    providerAdjHeader.TrimEnd(',') + Environment.NewLine +
                    claimsHeader.TrimEnd(',') + Environment.NewLine + 
                    claimAdjHeader.TrimEnd(',') + Environment.NewLine +
                    claimLinesHeader.TrimEnd(',') + Environment.NewLine +
                    lineAdjHeader.TrimEnd(',');


                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = "ExcelPayments.csv",
                    Filter = "CSV (Comma delimited)|*.csv"
                };

                // Cancelling writes nothing and shows no message.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                
                // StreamWriter(path) creates the file or overwrites an existing one, using UTF-8
                // without a byte order mark.
                using (var sw = new System.IO.StreamWriter(saveFileDialog.FileName))
                {
                    // Lines end with "\r\n" on every platform, as the import reads them.
                    sw.NewLine = "\r\n";
                    // The Replace only changes anything where Environment.NewLine is not already
                    // "\r\n". WriteLine also adds one final "\r\n" after the line adjustments row.
                    sw.WriteLine(headers.Replace(Environment.NewLine, sw.NewLine));
                }
                HIPAAMessageBox.ShowSuccess("CSV file created successfully!", "Success");

            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }
        #region Required 
        private void cmdEmptyFile_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Select All and Clear for the three adjustment trees, also delegated to SQLSetupUtil.
        /// </summary>
        private void btnSelectClaimAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwClaimAdjustments);
        }

        private void BtnSelectProviderAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwProviderAdjustments);
        }

        private void BtnSelectLineAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectAll(tvwLineAdjustments);
        }

        private void btnSelectNoClaimAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwClaimAdjustments);
        }

        private void btnSelectNoProviderAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwProviderAdjustments);
        }

        private void BtnSelectNoLineAdj_Click(object sender, EventArgs e)
        {
            HIPAAUtilities.Database.SQLSetupUtil.SelectNone(tvwLineAdjustments);
        }

        /// <summary>
        /// InitializeComponent attaches these "_1" handlers to the three adjustment trees. They
        /// cascade and set Dirty exactly like the main trees' handlers.
        /// </summary>
        private void tvwClaimAdjustments_AfterCheck_1(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void tvwProviderAdjustments_AfterCheck_1(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        private void tvwLineAdjustments_AfterCheck_1(object sender, TreeViewEventArgs e)
        {
            SelectChildNodes(e);
            Dirty = true;
        }

        #endregion
        /// <summary>
        /// Show descriptive help message, if External column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPayment_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Opens the floating description window at the mouse position when the clicked node's
            // Tag, as a string, equals DefaultValue; the node's display text is passed along.
            // ShowDialog(this) makes the window modal and owned by this form. Any exception is
            // swallowed, so the click simply does nothing. The five handlers below use the same
            // logic for their trees.
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvwClaims_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvwClaimLines_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvwClaimAdjustments_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvwProviderAdjustments_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvwLineAdjustments_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null && Convert.ToString(e.Node.Tag) == DefaultValue)
                {
                    var frm = new frmFloatingBase(Cursor.Position.X, Cursor.Position.Y, e.Node.Text);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This handler and the next keep the two sheet options exclusive in code, on top of the
        /// grouping they get as RadioButtons in the same panel.
        /// </summary>
        private void chkSingleSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSingleSheet.Checked)
                chkMultiSheet.Checked = false;
        }

        private void chkMultiSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultiSheet.Checked)
                chkSingleSheet.Checked = false;
        }

        /// <summary>
        /// Choosing CSV unchecks and disables both sheet options, because the CSV writer produces a
        /// single file regardless of them.
        /// </summary>
        private void optCSV_CheckedChanged(object sender, EventArgs e)
        {
            if(optCSV.Checked)
            {
                optXlsx.Checked = false;
                chkSingleSheet.Checked = false;
                chkSingleSheet.Enabled = false;
                chkMultiSheet.Checked = false;
                chkMultiSheet.Enabled = false;
            }
        }

        /// <summary>
        /// Re-enables the sheet options but does not check either one. After a switch from CSV,
        /// CreateEmptyExcelFile shows its "select Excel sheet type" warning until the user picks
        /// one.
        /// </summary>
        private void optXlsx_CheckedChanged(object sender, EventArgs e)
        {
            if(optXlsx.Checked)
            {
                optCSV.Checked = false;
                chkSingleSheet.Enabled = true;
                chkMultiSheet.Enabled = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        public Button cmdCancel;
        public Button cmdHelp;
        /// <summary>
        /// Starts disabled in InitializeComponent and is enabled only through the Dirty setter.
        /// </summary>
        public Button cmdSaveFields;
        public CheckBox chkSelectedOnly;
        private TreeView tvwPayment;
        private Panel panel1;
        private Button btnSelectNoPayment;
        private Button btnSelectPayment;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private TableLayoutPanel tableLayoutPanel2;
        private TreeView tvwClaims;
        public Label lblClaims;
        public Label lblPayment;
        public Label lblLines;
        private Panel panel6;
        private TableLayoutPanel tableLayoutPanel3;
        private TreeView tvwClaimLines;
        private Button btnSelectClaims;
        private Button btnSelectNoClaims;
        private Button btnSelectLines;
        private Button btnSelectNoLines;
        private Panel panel5;
        public Label label3;
        private Panel panel12;
        public Button CmdEmptyFile;
        /// <summary>
        /// chkSingleSheet and chkMultiSheet are RadioButtons placed together in panel13, while
        /// optCSV and optXlsx sit directly in groupBox2. Windows Forms therefore treats them as two
        /// separate exclusive groups.
        /// </summary>
        private RadioButton chkSingleSheet;
        private RadioButton optXlsx;
        private RadioButton optCSV;
        private RadioButton chkMultiSheet;
        private GroupBox groupBox2;
        private Panel panel7;
        private TableLayoutPanel tableLayoutPanel5;
        private Panel panel10;
        private Button BtnSelectNoLineAdj;
        private Button BtnSelectLineAdj;
        private Panel panel9;
        private Button btnSelectNoProviderAdj;
        private Button BtnSelectProviderAdj;
        private TreeView tvwLineAdjustments;
        private TreeView tvwProviderAdjustments;
        public Label label4;
        private TreeView tvwClaimAdjustments;
        private Panel panel11;
        private Button btnSelectNoClaimAdj;
        private Button btnSelectClaimAdj;
        private Panel panel8;
        public Label label5;
        private Panel panel13;

        /// <summary>
        /// Standard designer disposal: components is released only during an explicit dispose, and
        /// the base form is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. All six trees have
        /// CheckBoxes and LabelEdit on, cmdSaveFields starts disabled, optXlsx starts checked, and
        /// both sheet options are set to Checked. LabelEdit changes only a node's Text; exports and
        /// validation use Name and colour, so renamed labels affect neither.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label3 = new Label();
            this.lblLines = new Label();
            this.lblPayment = new Label();
            this.lblClaims = new Label();
            this.chkSelectedOnly = new CheckBox();
            this.cmdSaveFields = new Button();
            this.cmdHelp = new Button();
            this.cmdCancel = new Button();
            this.panel1 = new Panel();
            this.btnSelectNoPayment = new Button();
            this.btnSelectPayment = new Button();
            this.tvwPayment = new TreeView();
            this.panel2 = new Panel();
            this.btnSelectClaims = new Button();
            this.btnSelectNoClaims = new Button();
            this.panel3 = new Panel();
            this.btnSelectLines = new Button();
            this.btnSelectNoLines = new Button();
            this.panel4 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tvwClaims = new TreeView();
            this.panel6 = new Panel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tvwClaimLines = new TreeView();
            this.panel5 = new Panel();
            this.panel7 = new Panel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.panel10 = new Panel();
            this.BtnSelectNoLineAdj = new Button();
            this.BtnSelectLineAdj = new Button();
            this.panel9 = new Panel();
            this.btnSelectNoProviderAdj = new Button();
            this.BtnSelectProviderAdj = new Button();
            this.tvwLineAdjustments = new TreeView();
            this.tvwProviderAdjustments = new TreeView();
            this.label4 = new Label();
            this.tvwClaimAdjustments = new TreeView();
            this.panel8 = new Panel();
            this.label5 = new Label();
            this.panel11 = new Panel();
            this.btnSelectNoClaimAdj = new Button();
            this.btnSelectClaimAdj = new Button();
            this.panel12 = new Panel();
            this.CmdEmptyFile = new Button();
            this.groupBox2 = new GroupBox();
            this.panel13 = new Panel();
            this.chkSingleSheet = new RadioButton();
            this.chkMultiSheet = new RadioButton();
            this.optCSV = new RadioButton();
            this.optXlsx = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(896, 681);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Columns to be imported";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.02559F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.17912F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24.7697F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.02559F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLines, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPayment, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblClaims, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkSelectedOnly, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmdSaveFields, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cmdHelp, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cmdCancel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tvwPayment, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel12, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(890, 662);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = SystemColors.Control;
            this.label3.Cursor = Cursors.Default;
            this.label3.Dock = DockStyle.Bottom;
            this.label3.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(669, 4);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.No;
            this.label3.Size = new Size(218, 16);
            this.label3.TabIndex = 74;
            this.label3.Text = "Claim Level Adjustments";
            // 
            // lblLines
            // 
            this.lblLines.AutoSize = true;
            this.lblLines.BackColor = SystemColors.Control;
            this.lblLines.Cursor = Cursors.Default;
            this.lblLines.Dock = DockStyle.Bottom;
            this.lblLines.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLines.ForeColor = SystemColors.ControlText;
            this.lblLines.Location = new Point(449, 4);
            this.lblLines.Name = "lblLines";
            this.lblLines.RightToLeft = RightToLeft.No;
            this.lblLines.Size = new Size(214, 16);
            this.lblLines.TabIndex = 70;
            this.lblLines.Text = "Claim Lines";
            // 
            // lblPayment
            // 
            this.lblPayment.AutoSize = true;
            this.lblPayment.BackColor = Color.Transparent;
            this.lblPayment.Cursor = Cursors.Default;
            this.lblPayment.Dock = DockStyle.Bottom;
            this.lblPayment.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPayment.ForeColor = SystemColors.ControlText;
            this.lblPayment.Location = new Point(3, 4);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.RightToLeft = RightToLeft.No;
            this.lblPayment.Size = new Size(216, 16);
            this.lblPayment.TabIndex = 69;
            this.lblPayment.Text = "Payment";
            // 
            // lblClaims
            // 
            this.lblClaims.AutoSize = true;
            this.lblClaims.BackColor = SystemColors.Control;
            this.lblClaims.Cursor = Cursors.Default;
            this.lblClaims.Dock = DockStyle.Bottom;
            this.lblClaims.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblClaims.ForeColor = SystemColors.ControlText;
            this.lblClaims.Location = new Point(225, 4);
            this.lblClaims.Name = "lblClaims";
            this.lblClaims.RightToLeft = RightToLeft.No;
            this.lblClaims.Size = new Size(218, 16);
            this.lblClaims.TabIndex = 68;
            this.lblClaims.Text = "Claims";
            // 
            // chkSelectedOnly
            // 
            this.chkSelectedOnly.BackColor = SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSelectedOnly, 2);
            this.chkSelectedOnly.Cursor = Cursors.Default;
            this.chkSelectedOnly.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectedOnly.ForeColor = SystemColors.ControlText;
            this.chkSelectedOnly.Location = new Point(3, 537);
            this.chkSelectedOnly.Name = "chkSelectedOnly";
            this.chkSelectedOnly.RightToLeft = RightToLeft.No;
            this.chkSelectedOnly.Size = new Size(201, 18);
            this.chkSelectedOnly.TabIndex = 58;
            this.chkSelectedOnly.Text = "Show selected Fields only";
            this.chkSelectedOnly.UseVisualStyleBackColor = false;
            this.chkSelectedOnly.CheckedChanged += new EventHandler(this.ChkSelectedOnly_CheckedChanged);
            // 
            // cmdSaveFields
            // 
            this.cmdSaveFields.BackColor = SystemColors.Control;
            this.cmdSaveFields.Cursor = Cursors.Default;
            this.cmdSaveFields.Dock = DockStyle.Right;
            this.cmdSaveFields.Enabled = false;
            this.cmdSaveFields.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveFields.ForeColor = SystemColors.ControlText;
            this.cmdSaveFields.Location = new Point(523, 635);
            this.cmdSaveFields.Name = "cmdSaveFields";
            this.cmdSaveFields.RightToLeft = RightToLeft.No;
            this.cmdSaveFields.Size = new Size(140, 24);
            this.cmdSaveFields.TabIndex = 53;
            this.cmdSaveFields.Text = "Save Field Configuration";
            this.cmdSaveFields.UseVisualStyleBackColor = false;
            this.cmdSaveFields.Click += new EventHandler(this.CmdSaveFields_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.BackColor = SystemColors.Control;
            this.cmdHelp.Cursor = Cursors.Default;
            this.cmdHelp.Dock = DockStyle.Left;
            this.cmdHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmdHelp.ForeColor = SystemColors.ControlText;
            this.cmdHelp.Location = new Point(225, 635);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.RightToLeft = RightToLeft.No;
            this.cmdHelp.Size = new Size(73, 24);
            this.cmdHelp.TabIndex = 20;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = false;
            this.cmdHelp.Click += new EventHandler(this.CmdHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = SystemColors.Control;
            this.cmdCancel.Cursor = Cursors.Default;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Dock = DockStyle.Left;
            this.cmdCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.ForeColor = SystemColors.ControlText;
            this.cmdCancel.Location = new Point(3, 635);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = RightToLeft.No;
            this.cmdCancel.Size = new Size(73, 24);
            this.cmdCancel.TabIndex = 19;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new EventHandler(this.CmdCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectNoPayment);
            this.panel1.Controls.Add(this.btnSelectPayment);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 508);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(216, 23);
            this.panel1.TabIndex = 63;
            // 
            // btnSelectNoPayment
            // 
            this.btnSelectNoPayment.Dock = DockStyle.Right;
            this.btnSelectNoPayment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoPayment.Location = new Point(134, 0);
            this.btnSelectNoPayment.Name = "btnSelectNoPayment";
            this.btnSelectNoPayment.Size = new Size(82, 23);
            this.btnSelectNoPayment.TabIndex = 5;
            this.btnSelectNoPayment.Text = "Clear";
            this.btnSelectNoPayment.UseVisualStyleBackColor = true;
            this.btnSelectNoPayment.Click += new EventHandler(this.BtnSelectNoPayment_Click);
            // 
            // btnSelectPayment
            // 
            this.btnSelectPayment.Dock = DockStyle.Left;
            this.btnSelectPayment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectPayment.Location = new Point(0, 0);
            this.btnSelectPayment.Name = "btnSelectPayment";
            this.btnSelectPayment.Size = new Size(73, 23);
            this.btnSelectPayment.TabIndex = 4;
            this.btnSelectPayment.Text = "Select All";
            this.btnSelectPayment.UseVisualStyleBackColor = true;
            this.btnSelectPayment.Click += new EventHandler(this.BtnSelectPayment_Click);
            // 
            // tvwPayment
            // 
            this.tvwPayment.CheckBoxes = true;
            this.tvwPayment.Dock = DockStyle.Fill;
            this.tvwPayment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwPayment.LabelEdit = true;
            this.tvwPayment.Location = new Point(3, 23);
            this.tvwPayment.Name = "tvwPayment";
            this.tvwPayment.Size = new Size(216, 479);
            this.tvwPayment.TabIndex = 60;
            this.tvwPayment.AfterCheck += new TreeViewEventHandler(this.TvwPayment_AfterCheck);
            this.tvwPayment.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwPayment_NodeMouseClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSelectClaims);
            this.panel2.Controls.Add(this.btnSelectNoClaims);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(225, 508);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(2, 0, 0, 0);
            this.panel2.Size = new Size(218, 23);
            this.panel2.TabIndex = 65;
            // 
            // btnSelectClaims
            // 
            this.btnSelectClaims.Dock = DockStyle.Left;
            this.btnSelectClaims.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectClaims.Location = new Point(2, 0);
            this.btnSelectClaims.Name = "btnSelectClaims";
            this.btnSelectClaims.Size = new Size(73, 23);
            this.btnSelectClaims.TabIndex = 11;
            this.btnSelectClaims.Text = "Select All";
            this.btnSelectClaims.UseVisualStyleBackColor = true;
            this.btnSelectClaims.Click += new EventHandler(this.BtnSelectClaims_Click);
            // 
            // btnSelectNoClaims
            // 
            this.btnSelectNoClaims.Dock = DockStyle.Right;
            this.btnSelectNoClaims.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoClaims.Location = new Point(136, 0);
            this.btnSelectNoClaims.Name = "btnSelectNoClaims";
            this.btnSelectNoClaims.Size = new Size(82, 23);
            this.btnSelectNoClaims.TabIndex = 10;
            this.btnSelectNoClaims.Text = "Clear";
            this.btnSelectNoClaims.UseVisualStyleBackColor = true;
            this.btnSelectNoClaims.Click += new EventHandler(this.BtnSelectNoClaims_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSelectLines);
            this.panel3.Controls.Add(this.btnSelectNoLines);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(449, 508);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(2, 0, 0, 0);
            this.panel3.Size = new Size(214, 23);
            this.panel3.TabIndex = 66;
            // 
            // btnSelectLines
            // 
            this.btnSelectLines.Dock = DockStyle.Left;
            this.btnSelectLines.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectLines.Location = new Point(2, 0);
            this.btnSelectLines.Name = "btnSelectLines";
            this.btnSelectLines.Size = new Size(73, 23);
            this.btnSelectLines.TabIndex = 19;
            this.btnSelectLines.Text = "Select All";
            this.btnSelectLines.UseVisualStyleBackColor = true;
            this.btnSelectLines.Click += new EventHandler(this.BtnSelectLines_Click);
            // 
            // btnSelectNoLines
            // 
            this.btnSelectNoLines.Dock = DockStyle.Right;
            this.btnSelectNoLines.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoLines.Location = new Point(132, 0);
            this.btnSelectNoLines.Name = "btnSelectNoLines";
            this.btnSelectNoLines.Size = new Size(82, 23);
            this.btnSelectNoLines.TabIndex = 18;
            this.btnSelectNoLines.Text = "Clear";
            this.btnSelectNoLines.UseVisualStyleBackColor = true;
            this.btnSelectNoLines.Click += new EventHandler(this.BtnSelectNoLines_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableLayoutPanel2);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(225, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(218, 479);
            this.panel4.TabIndex = 67;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tvwClaims, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel2.Size = new Size(218, 479);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tvwClaims
            // 
            this.tvwClaims.CheckBoxes = true;
            this.tvwClaims.Dock = DockStyle.Fill;
            this.tvwClaims.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaims.LabelEdit = true;
            this.tvwClaims.Location = new Point(3, 3);
            this.tvwClaims.Name = "tvwClaims";
            this.tvwClaims.Size = new Size(212, 473);
            this.tvwClaims.TabIndex = 6;
            this.tvwClaims.AfterCheck += new TreeViewEventHandler(this.TvwClaims_AfterCheck);
            this.tvwClaims.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwClaims_NodeMouseClick);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tableLayoutPanel3);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(449, 23);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(214, 479);
            this.panel6.TabIndex = 71;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tvwClaimLines, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 479F));
            this.tableLayoutPanel3.Size = new Size(214, 479);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tvwClaimLines
            // 
            this.tvwClaimLines.CheckBoxes = true;
            this.tvwClaimLines.Dock = DockStyle.Fill;
            this.tvwClaimLines.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaimLines.LabelEdit = true;
            this.tvwClaimLines.Location = new Point(3, 3);
            this.tvwClaimLines.Name = "tvwClaimLines";
            this.tvwClaimLines.Size = new Size(208, 473);
            this.tvwClaimLines.TabIndex = 14;
            this.tvwClaimLines.AfterCheck += new TreeViewEventHandler(this.TvwClaimLines_AfterCheck);
            this.tvwClaimLines.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwClaimLines_NodeMouseClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Location = new Point(669, 23);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(212, 478);
            this.panel5.TabIndex = 73;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.tableLayoutPanel5);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(212, 478);
            this.panel7.TabIndex = 73;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.panel10, 0, 7);
            this.tableLayoutPanel5.Controls.Add(this.panel9, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.tvwLineAdjustments, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.tvwProviderAdjustments, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.tvwClaimAdjustments, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel8, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.panel11, 0, 1);
            this.tableLayoutPanel5.Location = new Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 8;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel5.Size = new Size(209, 478);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.BtnSelectNoLineAdj);
            this.panel10.Controls.Add(this.BtnSelectLineAdj);
            this.panel10.Dock = DockStyle.Fill;
            this.panel10.Location = new Point(3, 439);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(203, 36);
            this.panel10.TabIndex = 81;
            // 
            // BtnSelectNoLineAdj
            // 
            this.BtnSelectNoLineAdj.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BtnSelectNoLineAdj.BackColor = SystemColors.Control;
            this.BtnSelectNoLineAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectNoLineAdj.Location = new Point(131, 6);
            this.BtnSelectNoLineAdj.Margin = new Padding(0);
            this.BtnSelectNoLineAdj.Name = "BtnSelectNoLineAdj";
            this.BtnSelectNoLineAdj.Size = new Size(66, 23);
            this.BtnSelectNoLineAdj.TabIndex = 79;
            this.BtnSelectNoLineAdj.Text = "Clear";
            this.BtnSelectNoLineAdj.UseVisualStyleBackColor = false;
            this.BtnSelectNoLineAdj.Click += new EventHandler(this.BtnSelectNoLineAdj_Click);
            // 
            // BtnSelectLineAdj
            // 
            this.BtnSelectLineAdj.Anchor = AnchorStyles.Left;
            this.BtnSelectLineAdj.BackColor = SystemColors.Control;
            this.BtnSelectLineAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectLineAdj.Location = new Point(3, 7);
            this.BtnSelectLineAdj.Margin = new Padding(0);
            this.BtnSelectLineAdj.Name = "BtnSelectLineAdj";
            this.BtnSelectLineAdj.Size = new Size(73, 23);
            this.BtnSelectLineAdj.TabIndex = 78;
            this.BtnSelectLineAdj.Text = "Select All";
            this.BtnSelectLineAdj.UseVisualStyleBackColor = false;
            this.BtnSelectLineAdj.Click += new EventHandler(this.BtnSelectLineAdj_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnSelectNoProviderAdj);
            this.panel9.Controls.Add(this.BtnSelectProviderAdj);
            this.panel9.Location = new Point(3, 283);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(203, 29);
            this.panel9.TabIndex = 80;
            // 
            // btnSelectNoProviderAdj
            // 
            this.btnSelectNoProviderAdj.Anchor = AnchorStyles.Right;
            this.btnSelectNoProviderAdj.BackColor = SystemColors.Control;
            this.btnSelectNoProviderAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoProviderAdj.Location = new Point(131, 3);
            this.btnSelectNoProviderAdj.Margin = new Padding(0);
            this.btnSelectNoProviderAdj.Name = "btnSelectNoProviderAdj";
            this.btnSelectNoProviderAdj.Size = new Size(66, 23);
            this.btnSelectNoProviderAdj.TabIndex = 79;
            this.btnSelectNoProviderAdj.Text = "Clear";
            this.btnSelectNoProviderAdj.UseVisualStyleBackColor = false;
            this.btnSelectNoProviderAdj.Click += new EventHandler(this.btnSelectNoProviderAdj_Click);
            // 
            // BtnSelectProviderAdj
            // 
            this.BtnSelectProviderAdj.Anchor = AnchorStyles.Left;
            this.BtnSelectProviderAdj.BackColor = SystemColors.Control;
            this.BtnSelectProviderAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.BtnSelectProviderAdj.Location = new Point(3, 3);
            this.BtnSelectProviderAdj.Margin = new Padding(0);
            this.BtnSelectProviderAdj.Name = "BtnSelectProviderAdj";
            this.BtnSelectProviderAdj.Size = new Size(73, 23);
            this.BtnSelectProviderAdj.TabIndex = 78;
            this.BtnSelectProviderAdj.Text = "Select All";
            this.BtnSelectProviderAdj.UseVisualStyleBackColor = false;
            this.BtnSelectProviderAdj.Click += new EventHandler(this.BtnSelectProviderAdj_Click);
            // 
            // tvwLineAdjustments
            // 
            this.tvwLineAdjustments.CheckBoxes = true;
            this.tvwLineAdjustments.Dock = DockStyle.Fill;
            this.tvwLineAdjustments.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwLineAdjustments.LabelEdit = true;
            this.tvwLineAdjustments.Location = new Point(3, 343);
            this.tvwLineAdjustments.Name = "tvwLineAdjustments";
            this.tvwLineAdjustments.Size = new Size(203, 90);
            this.tvwLineAdjustments.TabIndex = 76;
            this.tvwLineAdjustments.AfterCheck += new TreeViewEventHandler(this.tvwLineAdjustments_AfterCheck_1);
            this.tvwLineAdjustments.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwLineAdjustments_NodeMouseClick);
            // 
            // tvwProviderAdjustments
            // 
            this.tvwProviderAdjustments.CheckBoxes = true;
            this.tvwProviderAdjustments.Dock = DockStyle.Fill;
            this.tvwProviderAdjustments.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwProviderAdjustments.LabelEdit = true;
            this.tvwProviderAdjustments.Location = new Point(3, 154);
            this.tvwProviderAdjustments.Name = "tvwProviderAdjustments";
            this.tvwProviderAdjustments.Size = new Size(203, 123);
            this.tvwProviderAdjustments.TabIndex = 75;
            this.tvwProviderAdjustments.AfterCheck += new TreeViewEventHandler(this.tvwProviderAdjustments_AfterCheck_1);
            this.tvwProviderAdjustments.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwProviderAdjustments_NodeMouseClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = SystemColors.Control;
            this.label4.Cursor = Cursors.Default;
            this.label4.Dock = DockStyle.Bottom;
            this.label4.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(3, 135);
            this.label4.Name = "label4";
            this.label4.RightToLeft = RightToLeft.No;
            this.label4.Size = new Size(203, 16);
            this.label4.TabIndex = 74;
            this.label4.Text = "Provider Level Adjustments";
            // 
            // tvwClaimAdjustments
            // 
            this.tvwClaimAdjustments.CheckBoxes = true;
            this.tvwClaimAdjustments.Dock = DockStyle.Fill;
            this.tvwClaimAdjustments.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tvwClaimAdjustments.LabelEdit = true;
            this.tvwClaimAdjustments.Location = new Point(3, 3);
            this.tvwClaimAdjustments.Name = "tvwClaimAdjustments";
            this.tvwClaimAdjustments.Size = new Size(203, 90);
            this.tvwClaimAdjustments.TabIndex = 15;
            this.tvwClaimAdjustments.AfterCheck += new TreeViewEventHandler(this.tvwClaimAdjustments_AfterCheck_1);
            this.tvwClaimAdjustments.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvwClaimAdjustments_NodeMouseClick);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label5);
            this.panel8.Location = new Point(3, 318);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(203, 16);
            this.panel8.TabIndex = 77;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = SystemColors.Control;
            this.label5.Cursor = Cursors.Default;
            this.label5.Dock = DockStyle.Bottom;
            this.label5.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = SystemColors.ControlText;
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.RightToLeft = RightToLeft.No;
            this.label5.Size = new Size(156, 16);
            this.label5.TabIndex = 75;
            this.label5.Text = "Line Level Adjustments";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.btnSelectNoClaimAdj);
            this.panel11.Controls.Add(this.btnSelectClaimAdj);
            this.panel11.Dock = DockStyle.Fill;
            this.panel11.Location = new Point(3, 99);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(203, 29);
            this.panel11.TabIndex = 79;
            // 
            // btnSelectNoClaimAdj
            // 
            this.btnSelectNoClaimAdj.Anchor = AnchorStyles.Right;
            this.btnSelectNoClaimAdj.BackColor = SystemColors.Control;
            this.btnSelectNoClaimAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectNoClaimAdj.Location = new Point(131, 3);
            this.btnSelectNoClaimAdj.Margin = new Padding(0);
            this.btnSelectNoClaimAdj.Name = "btnSelectNoClaimAdj";
            this.btnSelectNoClaimAdj.Size = new Size(66, 23);
            this.btnSelectNoClaimAdj.TabIndex = 79;
            this.btnSelectNoClaimAdj.Text = "Clear";
            this.btnSelectNoClaimAdj.UseVisualStyleBackColor = false;
            this.btnSelectNoClaimAdj.Click += new EventHandler(this.btnSelectNoClaimAdj_Click);
            // 
            // btnSelectClaimAdj
            // 
            this.btnSelectClaimAdj.Anchor = AnchorStyles.Left;
            this.btnSelectClaimAdj.BackColor = SystemColors.Control;
            this.btnSelectClaimAdj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectClaimAdj.Location = new Point(3, 3);
            this.btnSelectClaimAdj.Margin = new Padding(0);
            this.btnSelectClaimAdj.Name = "btnSelectClaimAdj";
            this.btnSelectClaimAdj.Size = new Size(73, 23);
            this.btnSelectClaimAdj.TabIndex = 78;
            this.btnSelectClaimAdj.Text = "Select All";
            this.btnSelectClaimAdj.UseVisualStyleBackColor = false;
            this.btnSelectClaimAdj.Click += new EventHandler(this.btnSelectClaimAdj_Click);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.CmdEmptyFile);
            this.panel12.Location = new Point(669, 635);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(172, 24);
            this.panel12.TabIndex = 75;
            // 
            // CmdEmptyFile
            // 
            this.CmdEmptyFile.BackColor = SystemColors.Control;
            this.CmdEmptyFile.Cursor = Cursors.Default;
            this.CmdEmptyFile.Dock = DockStyle.Right;
            this.CmdEmptyFile.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.CmdEmptyFile.ForeColor = SystemColors.ControlText;
            this.CmdEmptyFile.Location = new Point(32, 0);
            this.CmdEmptyFile.Name = "CmdEmptyFile";
            this.CmdEmptyFile.RightToLeft = RightToLeft.No;
            this.CmdEmptyFile.Size = new Size(140, 24);
            this.CmdEmptyFile.TabIndex = 54;
            this.CmdEmptyFile.Text = "Create Empty File";
            this.CmdEmptyFile.UseVisualStyleBackColor = false;
            this.CmdEmptyFile.Click += new EventHandler(this.CmdEmptyFile_Click);
            // 
            // groupBox2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.panel13);
            this.groupBox2.Controls.Add(this.optCSV);
            this.groupBox2.Controls.Add(this.optXlsx);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(3, 563);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(440, 66);
            this.groupBox2.TabIndex = 76;
            this.groupBox2.TabStop = false;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.chkSingleSheet);
            this.panel13.Controls.Add(this.chkMultiSheet);
            this.panel13.Location = new Point(0, 36);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(425, 30);
            this.panel13.TabIndex = 55;
            // 
            // chkSingleSheet
            // 
            this.chkSingleSheet.AutoSize = true;
            this.chkSingleSheet.Checked = true;
            this.chkSingleSheet.Location = new Point(246, 7);
            this.chkSingleSheet.Name = "chkSingleSheet";
            this.chkSingleSheet.Size = new Size(138, 17);
            this.chkSingleSheet.TabIndex = 59;
            this.chkSingleSheet.TabStop = true;
            this.chkSingleSheet.Text = "Create Single Sheet";
            this.chkSingleSheet.UseVisualStyleBackColor = true;
            this.chkSingleSheet.CheckedChanged += new EventHandler(this.chkSingleSheet_CheckedChanged);
            // 
            // chkMultiSheet
            // 
            this.chkMultiSheet.AutoSize = true;
            this.chkMultiSheet.Checked = true;
            this.chkMultiSheet.Location = new Point(6, 7);
            this.chkMultiSheet.Name = "chkMultiSheet";
            this.chkMultiSheet.Size = new Size(147, 17);
            this.chkMultiSheet.TabIndex = 60;
            this.chkMultiSheet.TabStop = true;
            this.chkMultiSheet.Text = "Create Multiple Sheet";
            this.chkMultiSheet.UseVisualStyleBackColor = true;
            this.chkMultiSheet.CheckedChanged += new EventHandler(this.chkMultiSheet_CheckedChanged);
            // 
            // optCSV
            // 
            this.optCSV.AutoSize = true;
            this.optCSV.Location = new Point(246, 13);
            this.optCSV.Name = "optCSV";
            this.optCSV.Size = new Size(161, 17);
            this.optCSV.TabIndex = 53;
            this.optCSV.Text = "Comma separated (.csv)";
            this.optCSV.UseVisualStyleBackColor = true;
            this.optCSV.CheckedChanged += new EventHandler(this.optCSV_CheckedChanged);
            // 
            // optXlsx
            // 
            this.optXlsx.AutoSize = true;
            this.optXlsx.Checked = true;
            this.optXlsx.Location = new Point(6, 13);
            this.optXlsx.Name = "optXlsx";
            this.optXlsx.Size = new Size(93, 17);
            this.optXlsx.TabIndex = 54;
            this.optXlsx.TabStop = true;
            this.optXlsx.Text = "Excel (.xlsx)";
            this.optXlsx.UseVisualStyleBackColor = true;
            this.optXlsx.CheckedChanged += new EventHandler(this.optXlsx_CheckedChanged);
            // 
            // Frm835ExcelImportSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(896, 681);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new Size(912, 650);
            this.Name = "Frm835ExcelImportSetup";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import Claims from Excel or text file: Setup";
            this.Load += new EventHandler(this.Frm835ExcelImportSetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
