/*
 * Displays a DataSet of imported payment data in six read-only grids: the constructor stores it,
 * the Load handler binds it, and the Close button dismisses the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.DataImport
{
    public partial class Frm835ExcelImportStatus : Form
    {
        private readonly DataSet dataSet;

        public Frm835ExcelImportStatus(DataSet dataSet)
        {
            InitializeComponent();

            this.dataSet = dataSet;
        }

        private void FrmExcelImportStatus_Load(object sender, EventArgs e)
        {
            // Tables bind by position, so the DataSet needs at least six tables in this order;
            // fewer makes this indexer throw on load.
            dgvPayment.DataSource = dataSet.Tables[0];
            dgvProviderLevelAdjustment.DataSource = dataSet.Tables[1];

            dgvClaims.DataSource = dataSet.Tables[2];
            dgvClaimLevelAdjustment.DataSource = dataSet.Tables[3];

            dgvLines.DataSource = dataSet.Tables[4];
            dgvLineLevelAdjustment.DataSource = dataSet.Tables[5];
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
