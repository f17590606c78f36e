using System;
using System.Windows.Forms;
using Microsoft.Win32;
using HIPAAUtilities;   //imports Registry utilities

namespace HIPAAClaimPaymentMaster.Classes
{
    internal class Registry835 : RegistryUtil
    {
        /// <summary>
        /// The constructor is private, so the only instance is the one the static constructor
        /// builds. Each AddItem call passes a value name, the section it is stored under, and null
        /// as the third argument. Names are not unique across the program's wording ("Mode" is
        /// generic), so the section string is part of what identifies a setting. Keep the names and
        /// sections unchanged, or settings already saved under the old ones will no longer be
        /// found.
        /// </summary>
        private Registry835()
        {
            // Application Options Page
            AddItem("InfoBar", "Options 835", null);
            // Source and mode Options Page
            AddItem("OutputMode", "Options 835", null);

            //**********************************************
            //Start - Frames processing parameters
            //**********************************************
            // last directory opened
            AddItem("LastDirectory", "Options 835", null);
            // printer name for printing backup
            AddItem("PrinterName", "Options 835", null);
            // Archive file names 
            AddItem("ProcessedFiles", "Options 835", null);
            // Archive directory name (mail, processed, etc)
            AddItem("ProcessedFilesDir", "CommDir", null);
            // Outbox directory name (outbox, output, etc)
            AddItem("OutboxDir", "CommDir", null);
            // Screen 
            AddItem("Screen", "Options 835", null);
            // Print
            AddItem("Print", "Options 835", null);
            // Image
            AddItem("Image", "Options 835", null);
            // Log always switch
            AddItem("LogAllways", "Options 835", null);
            // Records only in log
            AddItem("RecordsOnlyInLog", "Options 835", null);

            //    Output
            //**********************************************
            //Fonts and Colors
            AddItem("DisplayMode", "Options 835", null);

            // Forms for BlueCross, BlueShield and other parameters
            AddItem("FormStyle", "Options 835", null);

            // Split files switch
            AddItem("SplitFile", "Options 835", null);
            // One Claim per Payment Switch
            AddItem("OneClaimPerPayment", "Options 835", null);
            // Maximum number of claims per file 
            AddItem("MaxClaimCountPerFile", "Options 835", null);

            //Images Panel
            // Image Format (TIFF, BMP, EMF, GIF, JPEG, PNG, ICON)
            AddItem("ImageFormat", "Options 835", null);
            // Image output folder (Same as claim, User Defined)    // used when creating images
            AddItem("ImageFolder", "Options 835", null);
            // Image files directory
            AddItem("ImageFilesDir", "Options 835", null);
            // Filename for images output folder 
            AddItem("ImageFilename", "Options 835", null);
            // Image File Index
            AddItem("ImageIndex", "ImageIndex", null);

            // ImageIndex - Current Index Mode
            AddItem("Mode", "ImageIndex", null);
            //Create Image Information File Switch
            AddItem("CreateImageInfoFile", "ImageIndex", null);
            //Directory for Image Information File
            AddItem("ImageInfoDir", "ImageIndex", null);
            // Allow overwrite of data
            AddItem("WriteImageInfoRecord", "ImageIndex", null);
            // Image Index Type
            AddItem("ImageIndexType", "ImageIndex", null);
            //Image Index DSN (Data Source Name)
            AddItem("ImageIndexDSN", "ImageIndex", null);
            // Image Index Database
            AddItem("ImageIndexDatabase", "ImageIndex", null);
            // Image Index Username
            AddItem("ImageIndexUsername", "ImageIndex", null);
            // Image Index Password
            AddItem("ImageIndexPassword", "ImageIndex", null);
            // Image Index Port
            AddItem("ImageIndexPort", "ImageIndex", null);
            // Image Index Direct Connection
            AddItem("ImageIndexDirectConnection", "ImageIndex", null);
            // Image Index Table
            AddItem("ImageIndexTable", "ImageIndex", null);

            //**********************************************
            //End - Frames processing parameters
            //**********************************************

            CommonDatabaseKeys();

            // TABLES
            // Database Server
            AddItem("PaymentTable", "Database Server", null);
            // The claim-level tables sit in the same "Database Server" section as PaymentTable and
            // are keyed only by their names.
            AddItem("ClaimTable", "Database Server", null);
            AddItem("ClaimAdjTable", "Database Server", null);
            AddItem("ClaimLinesTable", "Database Server", null);
            AddItem("ClaimLineAdjTable", "Database Server", null);
            AddItem("PLBTable", "Database Server", null);

            // SQL Export
            // 835/997 files creation
            // creation parameters
            AddItem("PaymentFields", "SQLExport", null);
            // The export field lists share the "SQLExport" section and follow the same table order
            // as the "Database Server" entries above.
            AddItem("ClaimFields", "SQLExport", null);
            // claims
            AddItem("LineFields", "SQLExport", null);
            AddItem("ClaimAdjFields", "SQLExport", null);
            AddItem("LineAdjFields", "SQLExport", null);
            AddItem("PBLFields", "SQLExport", null);

            // The interchange (ISA) and functional group (GS) header values for created files are
            // stored under "CreateFiles".
            AddItem("ISA", "CreateFiles", null);
            AddItem("GS", "CreateFiles", null);

            // TABLES
            // Database Server
            AddItem("AdjustmentHeaderTable", "Database Server", null);
            // The adjustment and payee tables are stored under the same "Database Server" section
            // as the claim tables, so their names must not collide with those entries.
            AddItem("AdjustmentDetailTable", "Database Server", null);
            AddItem("AdjustmentPaymentTable", "Database Server", null);
            AddItem("PayeeTable", "Database Server", null);
            // These are stored next to the table names in "Database Server" rather than under
            // "Options 835".
            AddItem("AdjustmentTested", "Database Server", null);
            AddItem("ClaimTablesTested", "Database Server", null);
            AddItem("SearchCLM", "Database Server", null);

            // SQL Export
            // Adjustments
            AddItem("AdjustmentHeaderFields", "SQLExport", null);
            // These pair with the adjustment tables registered in "Database Server".
            AddItem("AdjustmentDetailFields", "SQLExport", null);
            AddItem("AdjustmentPaymentFields", "SQLExport", null);

            //*****************************************
            //    SQL Editor Claim
            //**********************************************
            // Search Database view
            //**********************************************

            // Payee
            AddItem("PayeeFields", "SQLExport", null);

            // 997 creation
            // creation parameters
            AddItem("ISA837", "CreateFiles", null);
            // These are separate from the ISA and GS entries above, so the two kinds of created
            // file keep their own header values in the one "CreateFiles" section.
            AddItem("GS837", "CreateFiles", null);
            AddItem("BHT837", "CreateFiles", null);
            // ReceiverName shares the "CreateFiles" section with the header entries.
            AddItem("ReceiverName", "CreateFiles", null);


            // Excel Import into Payment Master
            //Excel Field mappings
            AddItem("PaymentNodesFieldsImport", "ExcelImport", null);
            // Payment level edi Tags
            AddItem("ClaimNodesFieldsImport", "ExcelImport", null);
            // Claim level edi Tags
            AddItem("ClaimLinesNodesFieldsImport", "ExcelImport", null);
            // Claim Line level edi Tags
            AddItem("DefaultkeyValue", "ExcelImport", null);
            // Default edi Tag if blank or not found
            AddItem("ClaimLevelAdjustmentFieldsImport", "ExcelImport", null);
            // Claim Adjustment edi Tags 
            AddItem("ProviderLevelAdjustmentFieldsImport", "ExcelImport", null);
            // Provider Adjustment edi Tags
            AddItem("LineLevelAdjustmentFieldsImport", "ExcelImport", null);  // Line Adjustment edi Tags
                                                                              // Excel Export from Access Payment Master 
                                                                              //Excel Field mappings

            AddItem("PaymentNodesFieldsExport", "ExcelExport", null);
            // Payment level edi Tags
            AddItem("ClaimNodesFieldsExport", "ExcelExport", null);
            // Claim level edi Tags
            AddItem("ClaimLinesNodesFieldsExport", "ExcelExport", null);
            // Claim Line level edi Tag
            AddItem("ClaimLevelAdjustment", "ExcelExport", null);
            // Claim Adjustment edi Tag
            AddItem("ProviderLevelAdjustment", "ExcelExport", null);
            // Provider Adjustment edi Tag
            AddItem("LineLevelAdjustment", "ExcelExport", null);
            // Line Adjustment edi Tag

            // Excel Spreadsheet Format
            AddItem("SpreadsheetFormat", "Excel", null);
            // Excel 97-2003 file format
            AddItem("InSingleSheet", "Excel", null);
            // Excel in a single worksheet switch
            AddItem("SpreadsheetFile", "Excel", null);
            // Excel Spreadsheet File name/template 
        }

        // static constructor
        static Registry835()
        {
            // The CLR runs a static constructor once, before the first use of the type, so every
            // caller of GetRegistryWrapper gets this same object, even when several threads touch
            // the class at once.
            m_instance = new Registry835 ();
            // This runs after m_instance is set, so the base-class field always receives a fully
            // constructed instance and never null.
            _childInstance = m_instance;
        }

        /// <summary>
        /// Returns the shared instance. It can't return null, because the static constructor has
        /// already run by the time this executes.
        /// </summary>
        public static Registry835 GetRegistryWrapper()
        {
            return m_instance;
        }

        /// <summary>
        /// Readonly, so only the static constructor can assign it. The instance can't be replaced
        /// after type initialization.
        /// </summary>
        private readonly static Registry835 m_instance;

    }
}
