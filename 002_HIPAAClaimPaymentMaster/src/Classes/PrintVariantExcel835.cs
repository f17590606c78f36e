using System.Collections.Generic;

using DynamicArrayNamespace;
using System.Xml.XPath;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Base Print Variant class to blueprint inheriting classes.
    /// </summary>
    public abstract class PrintVariantExcel835
    {
        /// <summary>
        /// Current member item.
        /// </summary>
        protected DynamicArray _memberItem;

        /// <summary>
        /// Output Directory of file generated.
        /// </summary>
        protected string _outputDir;

        #region Member
        /// <summary>
        /// Short file name of input file.
        /// </summary>
        protected string _inputShortFileName;

        /// <summary>
        /// List of payments of the input file.
        /// </summary>
        public List<DynamicArray> LstPayment;

        /// <summary>
        /// Stop flag is yes or no.
        /// </summary>
        protected bool StopFlag;

        /// <summary>
        /// Setter of short file name.
        /// </summary>
        public string ShortFileName
        {
            set { this._inputShortFileName = value; }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        protected PrintVariantExcel835()
        {
        }

        /// <summary>
        /// Initializing function to be inherited.
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        public abstract bool Initialize();

        /// <summary>
        /// Print function to be inherited.
        /// </summary>
        /// <param name="lstitem">Record List to be printed.</param>
        /// <param name="imageFileName">Image-filename. Might be unused.</param>
        /// <returns>True indicates: Print() has succeeded; False: Print() had errors.</returns>
        public abstract bool Print(List<DynamicArray> lstitem, string imageFileName);

        /// <summary>
        /// Reserved to be inherited so to finish before exit.
        /// </summary>
        public abstract void Finish();

        /// <summary>
        /// Flag to indicate whether to print the header or not.
        /// </summary>
        public bool IsPrintHeader = true;

        #endregion

        #region Functions
        /// <summary>
        /// Stop Current Printing Job.
        /// </summary>
        public virtual void Stop()
        {
            this.StopFlag = true;
        }
        #endregion
    }
}
