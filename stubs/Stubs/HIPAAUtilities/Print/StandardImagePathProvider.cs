// Stand-in for the maker's HIPAAUtilities.Print.StandardImagePathProvider: the folder, name and format of the image files.
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// A program's subclass reads its image settings (SetOutputFolder), names the image of a record
    /// (GenerateImageFileName sets _imageFileName) and tells whether each claim gets its own page.
    /// The format is the program's setting "ImageFormat": a name of System.Drawing.Imaging.ImageFormat
    /// (TIFF, BMP, EMF, GIF, JPEG, PNG, ICON), which is also the files' extension. GDI+ has no
    /// encoder for EMF and ICON and writes their files as PNG.
    /// </summary>
    public abstract class StandardImagePathProvider
    {
        /// <summary>The value of "ImageFolder" that puts the images of each EDI file into a subfolder named after it.</summary>
        public const string SameAsClaimFile = "SameAsClaim";

        protected string _imageFileName;
        protected string _imageFormat;

        protected StandardImagePathProvider(string shortFileName)
        {
            ShortFileName = shortFileName;
        }

        /// <summary>The EDI file whose records are imaged.</summary>
        public string ShortFileName { get; }

        public string OutputDirectory { get; private set; }

        /// <summary>The image file named by the last GenerateImageFileName.</summary>
        public string ImageFilePath => Path.Combine(OutputDirectory, _imageFileName);

        public ImageFormat Format =>
            typeof(ImageFormat).GetProperty(_imageFormat ?? "", BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)?.GetValue(null) as ImageFormat;

        public abstract bool SetOutputFolder();

        public abstract bool GetPageForEachClaimValue();

        public abstract void GenerateImageFileName(DynamicArray record);

        /// <summary>
        /// Sets the output folder: imageFilesDir, or its subfolder named after the EDI file when
        /// imageFolder is SameAsClaimFile. A missing folder is created when createFolder is set.
        /// Reads the image format. False, with the error logged, when either can't be used.
        /// </summary>
        protected bool OutputFolder(LogUtil log, string imageFilesDir, bool createFolder, string imageFolder)
        {
            _imageFormat = RegistryUtil.GetRegistryWrapper().RegistryValue("ImageFormat");
            if (Format == null)
            {
                log.ErrorMessage("Image format '" + _imageFormat + "' is not supported.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(imageFilesDir))
            {
                log.ErrorMessage("Directory for image files is not set!");
                return false;
            }
            OutputDirectory = imageFolder == SameAsClaimFile ? Path.Combine(imageFilesDir, Path.GetFileNameWithoutExtension(ShortFileName)) : imageFilesDir;
            if (Directory.Exists(OutputDirectory)) return true;
            if (!createFolder)
            {
                log.ErrorMessage("Directory for image files '" + OutputDirectory + "' does not exist!");
                return false;
            }
            try
            {
                Directory.CreateDirectory(OutputDirectory);
                return true;
            }
            catch (System.Exception e)
            {
                log.ErrorMessage(e);
                return false;
            }
        }

        /// <summary>The name, or the name with "_1", "_2"... when the output folder already holds an image of that name.</summary>
        protected string CreateNonExistingFileName(string name)
        {
            string candidate = name;
            for (int i = 1; File.Exists(Path.Combine(OutputDirectory, candidate + "." + _imageFormat.ToLower())); i++)
                candidate = name + "_" + i;
            return candidate;
        }
    }
}
