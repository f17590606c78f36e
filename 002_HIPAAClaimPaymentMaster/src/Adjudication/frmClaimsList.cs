/*
 * Lets a user filter the claims header table, shows the matching claims as a tree, and opens a
 * claim for adjudication or on-screen printing when one of its action nodes is chosen. BtnGo_Click
 * checks a registry flag and, when Paid or Unpaid is selected, asks GetPaidOrUnpaidClaimIDs for an
 * ID filter. It then builds SQL with a row limit that depends on the server type, loads header
 * rows and their detail rows, and hands both tables to ShowClaimsOnScreen. Every claim node's text
 * starts with "ID - ClaimNo", and TrvClaims_AfterSelect takes the claim ID from the text before
 * the first hyphen of the selected node's parent. The Go and View handlers open their own
 * connections and close them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DynamicArrayNamespace;

using HIPAABase.Messages;

using HIPAAClaimMaster.Classes;

using HIPAAClaimPaymentMaster.Classes;

using HIPAAUtilities.Database;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    public class frmClaimsList : Form
    {
        #region Private Fields : 

        private IContainer components = null;

        private GroupBox groupBox1;
        private Button btnGo;
        private Button btnClearTree;
        private Label label2;
        private TextBox txtClaimsCount;
        private TreeView trvClaims;
        private Label label4;
        /// <summary>
        /// Holds a raw SQL condition that BtnGo_Click appends after WHERE exactly as typed.
        /// </summary>
        private TextBox txtQueryWhere;
        private Label label1;
        /// <summary>
        /// Row limit text, parsed by both BtnGo_Click and GetPaidOrUnpaidClaimIDs, with 150 used
        /// when it is not an integer.
        /// </summary>
        private TextBox txtQueryTop;
        private Label label3;
        private GroupBox groupBox2;
        private RadioButton rdoPaid;
        private RadioButton rdoUnpaid;
        private RadioButton rdoUnadjudicated;
        private RadioButton rdoAll;
        private Button btnCancel;
        private Button btnHelp;

        #endregion
        #region Public Constructor : 

        public frmClaimsList()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods : 

        private void BtnGo_Click( object sender, EventArgs e )
        {
            // The query is refused until this registry flag is set; the tree is left as it was.
            if ( !Registry835.GetRegistryWrapper().BooleanValue( "ClaimTablesTested" ) )
            {
                HIPAAMessageBox.ShowWarning( "Claims tables are not checked in Adjudication Data Fields Setup!", "Error" );
                return;
            }

            // An empty list means no ID filter (All or Unadjudicated). Null means Paid or Unpaid
            // found no IDs or failed, and the message or cleared tree was already handled there.
            List<string> paidOrUnpaidClaimIDs = GetPaidOrUnpaidClaimIDs();
            if ( paidOrUnpaidClaimIDs == null )
                return;

            DatabaseWrapper databaseHlx = new DatabaseWrapper();
            try
            {
                // The tree is cleared before connecting, so a failed query leaves it empty rather
                // than stale.
                trvClaims.Nodes.Clear();

                databaseHlx.OpenProductionSQLConnection( false, "HIPAA Claim Master", false );

                var sqlToArrayHlx = new SqlToArray( databaseHlx );
                string serverType = databaseHlx.DbSettings.ServerType;

                // Any non-integer text, such as "abc", falls back to "150".
                string top = int.TryParse( txtQueryTop.Text, out var topValue ) ? topValue.ToString() : "150";

                string[] availableFields = new string[] {
                    "ID",
                    "ClaimNo",
                    "BillProvLast", "BillProvFirst", "BillProvMiddle", "BillProvSuffix",
                    "PatientLast", "PatientFirst", "PatientMiddle", "PatientSuffix",
                    "ServiceDateFrom", "ServiceDateTo",
                    "Amount"
                };

                // ShowClaimsOnScreen tests each optional column before reading it, but ID and
                // ClaimNo are read without a test.
                var sqlFields = databaseHlx.mDictHeader.ExistingColumnsString( availableFields, "ID" );

                string query = "SELECT ";
                // SQL Server and Advantage take TOP after SELECT. ODBC (other than Advantage) gets
                // LIMIT below, Oracle is wrapped in a ROWNUM subquery, and any other server type
                // gets no limit.
                if ( serverType.Contains( "SQL Server" ) || serverType.Contains( "Advantage" ) )
                {
                    query += "TOP " + top + " ";
                }

                query += " " + sqlFields + " FROM " + databaseHlx.HeaderTable;

                if ( !string.IsNullOrWhiteSpace( txtQueryWhere.Text ) )
                {
                    query += " WHERE " + txtQueryWhere.Text;
                }

                if ( paidOrUnpaidClaimIDs.Count > 0 )
                {
                    // With WHERE text "Amount > 100" and IDs 5 and 7, this appends " AND ID IN
                    // ('5', '7')". Quotes inside an ID are doubled, and the trailing ", " is
                    // trimmed before ")".
                    query += query.Contains( " WHERE " ) ? " AND ID IN (" : " WHERE ID IN (";
                    foreach ( var item in paidOrUnpaidClaimIDs )
                    {
                        query += "'" + item?.Replace( "'", "''" ) + "', ";
                    }
                    query = query.TrimEnd( new char[] { ',', ' ' } );
                    query += ")";
                }
                else if ( rdoUnadjudicated.Checked )
                {
                    // Only reached when there is no ID list, which is always the case for
                    // Unadjudicated, since the list is non-empty only for Paid or Unpaid.
                    query += ( query.Contains( " WHERE " ) ? " AND " : " WHERE " ) + " ClaimStatus IS NULL";
                }

                if ( serverType.Contains( "ODBC" ) && !serverType.Contains( "Advantage" ) )
                {
                    query += Environment.NewLine + " LIMIT " + top + " ";
                }
                else if ( serverType.Contains( "Oracle" ) )
                {
                    // ROWNUM is applied in an outer SELECT, giving for example "SELECT * FROM (
                    // SELECT ... ) WHERE ROWNUM <= 150" across three lines.
                    query = "SELECT * FROM (" + Environment.NewLine +
                                    query + Environment.NewLine +
                                    ") WHERE ROWNUM <= " + top;
                }

                DataTable claimHeaderDt = sqlToArrayHlx.ClaimList( "EDI_Claims", query );

                // Builds a quoted, comma-separated list of header IDs for the detail query. With
                // no header rows, an empty table is used instead so that no "IN ()" query is sent.
                var ids = string.Empty;
                foreach ( DataRow dr in claimHeaderDt.Rows )
                    ids += "'" + dr[ "ID" ]?.ToString().Replace( "'", "''" ) + "', ";
                ids = ids.TrimEnd( new char[] { ',', ' ' } );
                var claimDetailDt = claimHeaderDt.Rows.Count > 0
                    ? sqlToArrayHlx.DetailList( "EDI_ClaimDetail", "SELECT ID, ClaimID, ServiceDateFrom, ServiceDateTo FROM EDI_ClaimDetail WHERE ClaimID IN (" + ids + ")" )
                    : new DataTable();

                ShowClaimsOnScreen( claimHeaderDt, claimDetailDt );
            }
            catch ( Exception ex )
            {
                HIPAAMessageBox.ShowError( ex.Message, ex.GetType().ToString() );
            }
            finally
            {
                databaseHlx.CloseConnection();
            }
        }
        private List<string> GetPaidOrUnpaidClaimIDs()
        {
            // For All or Unadjudicated the empty list is returned at once and no 835 connection is
            // opened.
            var result = new List<string>();

            if ( !rdoUnpaid.Checked && !rdoPaid.Checked )
                return result;

            var database835Hlx = new Database835();
            database835Hlx.OpenDataConnection( false );
            var sqlToArray835Hlx = new SqlToArray835( database835Hlx );

            try
            {
                if ( !int.TryParse( txtQueryTop.Text, out var topVal ) )
                {
                    topVal = 150;
                }
                // Passes true when Paid is selected and false for Unpaid, limited by the same row
                // count as the header query.
                sqlToArray835Hlx.GetAdjustedClaimIDs( rdoPaid.Checked, topVal, out result );
                // With no IDs the tree is cleared and null is returned, so BtnGo_Click stops
                // without running the header query.
                if ( result.Count <= 0 )
                {
                    trvClaims.Nodes.Clear();
                    return null;
                }
            }
            catch ( Exception ex )
            {
                HIPAAMessageBox.ShowError( ex.Message, ex.GetType().ToString() );
                return null;
            }
            finally
            {
                database835Hlx.CloseConnection();
            }

            return result;
        }

        private void ShowClaimsOnScreen( DataTable claimHeader, DataTable claimDetail )
        {
            // Column presence is checked once, before the row loop, so each optional child node is
            // simply skipped when its column is absent.
            var claimHeaderHasBillProvLastColumn = claimHeader.Columns.Contains( "BillProvLast" );
            var claimHeaderHasBillProvFirstColumn = claimHeader.Columns.Contains( "BillProvFirst" );
            var claimHeaderHasBillProvMiddleColumn = claimHeader.Columns.Contains( "BillProvMiddle" );

            var claimHeaderHasPatientLastColumn = claimHeader.Columns.Contains( "PatientLast" );
            var claimHeaderHasPatientFirstColumn = claimHeader.Columns.Contains( "PatientFirst" );
            var claimHeaderHasPatientMiddleColumn = claimHeader.Columns.Contains( "PatientMiddle" );

            var claimHeaderHasServiceDateFromColumn = claimHeader.Columns.Contains( "ServiceDateFrom" );
            var claimHeaderHasServiceDateToColumn = claimHeader.Columns.Contains( "ServiceDateTo" );

            var claimHeaderHasAmountColumn = claimHeader.Columns.Contains( "Amount" );

            var claimDetailHasServiceDateFromColumn = claimDetail.Columns.Contains( "ServiceDateFrom" );
            var claimDetailHasServiceDateToColumn = claimDetail.Columns.Contains( "ServiceDateTo" );

            foreach ( DataRow dr in claimHeader.Rows )
            {
                // For ID 42 and ClaimNo ABC123 the node text is "42 - ABC123".
                // TrvClaims_AfterSelect depends on this format.
                TreeNode node = trvClaims.Nodes.Add( dr[ "ID" ]?.ToString() + " - " + dr[ "ClaimNo" ]?.ToString() );
                node.ToolTipText = "";

                if ( claimHeaderHasBillProvLastColumn )
                {
                    // Builds "Last, First Middle" and trims commas and spaces at both ends. If
                    // only the last-name column exists, "Smith, " plus " " becomes "Smith".
                    var billProv = ( dr[ "BillProvLast" ]?.ToString() + ", " +
                       ( claimHeaderHasBillProvFirstColumn ? dr[ "BillProvFirst" ] : "" ) + " " +
                        ( claimHeaderHasBillProvMiddleColumn ? dr[ "BillProvMiddle" ] : "" ) ).Trim( new char[] { ',', ' ' } );
                    node.Nodes.Add( "Bill Provider: " + billProv );
                }

                if ( claimHeaderHasPatientLastColumn )
                {
                    var patient = ( dr[ "PatientLast" ]?.ToString() + ", " +
                       ( claimHeaderHasPatientFirstColumn ? dr[ "PatientFirst" ] : "" ) + " " +
                        ( claimHeaderHasPatientMiddleColumn ? dr[ "PatientMiddle" ] : "" ) ).Trim( new char[] { ',', ' ' } );
                    node.Nodes.Add( "Patient: " + patient );
                }

                // A DBNull date converts to an empty string, so a missing header date falls
                // through to the first detail row for the claim.
                if ( claimHeaderHasServiceDateFromColumn && !string.IsNullOrEmpty( dr[ "ServiceDateFrom" ].ToString() ) )
                {
                    // When there is no ServiceDateTo column, "Date: X - " is trimmed to "Date: X".
                    node.Nodes.Add( ( "Date: " + dr[ "ServiceDateFrom" ]?.ToString() + " - " +
                        ( claimHeaderHasServiceDateToColumn ? dr[ "ServiceDateTo" ] : "" ) ).TrimEnd( new char[] { '-', ' ' } ) );
                }
                else if ( claimDetailHasServiceDateFromColumn )
                {
                    DataRow[] claimDetailRows = claimDetail.Select( "ClaimID = " + dr[ "ID" ]?.ToString() );
                    if ( claimDetailRows.Length > 0 )
                    {
                        DataRow claimDetailDr = claimDetailRows[ 0 ];
                        node.Nodes.Add( ( "Date: " + claimDetailDr[ "ServiceDateFrom" ]?.ToString() + " - " +
                            ( claimDetailHasServiceDateToColumn ? claimDetailDr[ "ServiceDateTo" ] : "" ) ).TrimEnd( new char[] { '-', ' ' } ) );
                    }
                }

                if ( claimHeaderHasAmountColumn )
                {
                    // A failed parse leaves amount at 0, which shows as "0.00". N2 adds group
                    // separators in the current culture, so 1234.5 shows as "1,234.50" under
                    // en-US.
                    float.TryParse( dr[ "Amount" ].ToString(), out var amount );
                    node.Nodes.Add( "Amount: " + amount.ToString( "N2" ) );
                }

                // These two leaves are the action nodes; selecting one runs TrvClaims_AfterSelect.
                node.Nodes.Add( "View" );
                node.Nodes.Add( "Adjudicate" );
            }

            // Counts top-level nodes only, which is one per claim shown.
            txtClaimsCount.Text = trvClaims.Nodes.Count.ToString();
        }

        private void BtnClearTree_Click( object sender, EventArgs e )
        {
            trvClaims.Nodes.Clear();
        }

        private void TrvClaims_AfterSelect( object sender, TreeViewEventArgs e )
        {
            // The action is chosen by the selected node's text. The claim ID is the parent text
            // before the first hyphen, so "42 - ABC123" gives "42 ".
            if ( e.Node.Text.Contains( "Adjudicate" ) )
            {
                try
                {
                    var adjudicationHlx = new frmAdjudicate();
                    adjudicationHlx.Open_Claim( e.Node.Parent.Text.Substring( 0, e.Node.Parent.Text.IndexOf( '-' ) ) );
                }
                catch ( Exception ex )
                {
                    // Adjudication errors are only logged; no message box is shown.
                    Log835.GetLog().ErrorMessage( ex );
                }
            }
            else if ( e.Node.Text.Contains( "View" ) )
            {
                var print837 = new Print837() { canCreateImageIndexFile = false, firstOpenFile = true, ShowButtonNexClaim = false };
                print837.SetTypeOfPrinting( "Screen", false );

                DatabaseWrapper database837 = new DatabaseWrapper();
                Database835 database835 = null;
                try
                {
                    database837.OpenProductionSQLConnection( false, "HIPAA Claim Master", false );
                    var sqlToArray837 = new SqlToArray( database837 );
                    // Here the extracted ID is trimmed, so "42 " becomes "42".
                    var claimId = e.Node.Parent.Text.Substring( 0, e.Node.Parent.Text.IndexOf( '-' ) ).Trim();
                    // The claim loaded from the 837 side is the same object then passed to
                    // GetAdjudicationFromID, before both go to Print.
                    var dtm = sqlToArray837.ItemFromSQL( claimId, false, true );

                    database835 = new Database835();
                    database835.OpenDataConnection( false );
                    var sqlToArray835 = new SqlToArray835( database835 );
                    sqlToArray835.GetAdjudicationFromID( claimId, dtm, false );

                    var dictionaries = new Dictionaries( "CodesetsCM.xml", false );
                    print837.Print( dtm, new string[ 17 ], new string[ 9 ], new string[ 7 ] );
                }
                catch ( Exception ex )
                {
                    HIPAAMessageBox.ShowError( ex.Message, ex.GetType().ToString() );
                }
                finally
                {
                    database837.CloseConnection();
                    // The 835 connection is null if the 837 step threw before it was created,
                    // hence the null-conditional close.
                    database835?.CloseConnection();
                }
            }
        }

        private void BtnCancel_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Releases the designer component container, then the base form's resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the fixed-size layout (minimum and maximum size are equal) and wires the Go,
        /// Clear Results, Close and tree AfterSelect handlers. rdoAll starts checked and
        /// txtQueryTop starts at "150".
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            rdoPaid = new RadioButton();
            rdoUnpaid = new RadioButton();
            rdoUnadjudicated = new RadioButton();
            rdoAll = new RadioButton();
            label4 = new Label();
            txtClaimsCount = new TextBox();
            txtQueryWhere = new TextBox();
            label2 = new Label();
            label1 = new Label();
            txtQueryTop = new TextBox();
            label3 = new Label();
            btnGo = new Button();
            btnClearTree = new Button();
            trvClaims = new TreeView();
            btnCancel = new Button();
            btnHelp = new Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add( groupBox2 );
            groupBox1.Controls.Add( label4 );
            groupBox1.Controls.Add( txtClaimsCount );
            groupBox1.Controls.Add( txtQueryWhere );
            groupBox1.Controls.Add( label2 );
            groupBox1.Controls.Add( label1 );
            groupBox1.Controls.Add( txtQueryTop );
            groupBox1.Controls.Add( label3 );
            groupBox1.Controls.Add( btnGo );
            groupBox1.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0 );
            groupBox1.Location = new Point( 12, 2 );
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size( 552, 174 );
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Free Form Query";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add( rdoPaid );
            groupBox2.Controls.Add( rdoUnpaid );
            groupBox2.Controls.Add( rdoUnadjudicated );
            groupBox2.Controls.Add( rdoAll );
            groupBox2.Location = new Point( 424, 48 );
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size( 122, 120 );
            groupBox2.TabIndex = 8;
            groupBox2.TabStop = false;
            groupBox2.Text = "Claim Options";
            // 
            // rdoPaid
            // 
            rdoPaid.AutoSize = true;
            rdoPaid.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            rdoPaid.Location = new Point( 6, 97 );
            rdoPaid.Name = "rdoPaid";
            rdoPaid.Size = new Size( 54, 20 );
            rdoPaid.TabIndex = 3;
            rdoPaid.TabStop = true;
            rdoPaid.Text = "Paid";
            rdoPaid.UseVisualStyleBackColor = true;
            // 
            // rdoUnpaid
            // 
            rdoUnpaid.AutoSize = true;
            rdoUnpaid.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            rdoUnpaid.Location = new Point( 6, 74 );
            rdoUnpaid.Name = "rdoUnpaid";
            rdoUnpaid.Size = new Size( 70, 20 );
            rdoUnpaid.TabIndex = 2;
            rdoUnpaid.TabStop = true;
            rdoUnpaid.Text = "Unpaid";
            rdoUnpaid.UseVisualStyleBackColor = true;
            // 
            // rdoUnadjudicated
            // 
            rdoUnadjudicated.AutoSize = true;
            rdoUnadjudicated.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            rdoUnadjudicated.Location = new Point( 6, 51 );
            rdoUnadjudicated.Name = "rdoUnadjudicated";
            rdoUnadjudicated.Size = new Size( 114, 20 );
            rdoUnadjudicated.TabIndex = 1;
            rdoUnadjudicated.TabStop = true;
            rdoUnadjudicated.Text = "Unadjudicated";
            rdoUnadjudicated.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            rdoAll.AutoSize = true;
            rdoAll.Checked = true;
            rdoAll.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            rdoAll.Location = new Point( 6, 28 );
            rdoAll.Name = "rdoAll";
            rdoAll.Size = new Size( 41, 20 );
            rdoAll.TabIndex = 0;
            rdoAll.TabStop = true;
            rdoAll.Text = "All";
            rdoAll.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            label4.Location = new Point( 172, 35 );
            label4.Name = "label4";
            label4.Size = new Size( 138, 16 );
            label4.TabIndex = 7;
            label4.Text = "FROM [Claims Table]";
            // 
            // txtClaimsCount
            // 
            txtClaimsCount.Location = new Point( 6, 148 );
            txtClaimsCount.Name = "txtClaimsCount";
            txtClaimsCount.Size = new Size( 75, 20 );
            txtClaimsCount.TabIndex = 6;
            txtClaimsCount.TextAlign = HorizontalAlignment.Right;
            // 
            // txtQueryWhere
            // 
            txtQueryWhere.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            txtQueryWhere.Location = new Point( 99, 60 );
            txtQueryWhere.Multiline = true;
            txtQueryWhere.Name = "txtQueryWhere";
            txtQueryWhere.Size = new Size( 314, 108 );
            txtQueryWhere.TabIndex = 6;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            label2.Location = new Point( 6, 132 );
            label2.Name = "label2";
            label2.Size = new Size( 87, 16 );
            label2.TabIndex = 5;
            label2.Text = "No. of Claims";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            label1.Location = new Point( 17, 61 );
            label1.Name = "label1";
            label1.Size = new Size( 59, 16 );
            label1.TabIndex = 5;
            label1.Text = "WHERE";
            // 
            // txtQueryTop
            // 
            txtQueryTop.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            txtQueryTop.Location = new Point( 114, 34 );
            txtQueryTop.Name = "txtQueryTop";
            txtQueryTop.Size = new Size( 52, 20 );
            txtQueryTop.TabIndex = 4;
            txtQueryTop.Text = "150";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            label3.Location = new Point( 17, 35 );
            label3.Name = "label3";
            label3.Size = new Size( 91, 16 );
            label3.TabIndex = 3;
            label3.Text = "SELECT TOP";
            // 
            // btnGo
            // 
            btnGo.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0 );
            btnGo.Location = new Point( 6, 80 );
            btnGo.Name = "btnGo";
            btnGo.Size = new Size( 75, 23 );
            btnGo.TabIndex = 2;
            btnGo.Text = "Go";
            btnGo.UseVisualStyleBackColor = true;
            btnGo.Click += BtnGo_Click;
            // 
            // btnClearTree
            // 
            btnClearTree.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0 );
            btnClearTree.Location = new Point( 217, 450 );
            btnClearTree.Name = "btnClearTree";
            btnClearTree.Size = new Size( 105, 23 );
            btnClearTree.TabIndex = 3;
            btnClearTree.Text = "Clear Results";
            btnClearTree.UseVisualStyleBackColor = true;
            btnClearTree.Click += BtnClearTree_Click;
            // 
            // trvClaims
            // 
            trvClaims.Location = new Point( 12, 182 );
            trvClaims.Name = "trvClaims";
            trvClaims.Size = new Size( 552, 262 );
            trvClaims.TabIndex = 7;
            trvClaims.AfterSelect += TrvClaims_AfterSelect;
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0 );
            btnCancel.Location = new Point( 489, 450 );
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size( 75, 23 );
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // btnHelp
            // 
            btnHelp.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0 );
            btnHelp.Location = new Point( 12, 450 );
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size( 75, 23 );
            btnHelp.TabIndex = 9;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            // 
            // frmClaimsList
            // 
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size( 578, 486 );
            Controls.Add( btnHelp );
            Controls.Add( btnCancel );
            Controls.Add( trvClaims );
            Controls.Add( btnClearTree );
            Controls.Add( groupBox1 );
            MaximizeBox = false;
            MaximumSize = new Size( 594, 524 );
            MinimumSize = new Size( 594, 524 );
            Name = "frmClaimsList";
            Text = "Select Claims for Adjudication";
            groupBox1.ResumeLayout( false );
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout( false );
            groupBox2.PerformLayout();
            ResumeLayout( false );

        }

        #endregion
    }
}
