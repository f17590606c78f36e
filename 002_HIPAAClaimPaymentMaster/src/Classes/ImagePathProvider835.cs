/*
 * Supplies the 835 settings for StandardImagePathProvider: the output folder, whether each claim
 * gets its own page, and an image file name built from claim fields chosen by the "ImageFilename"
 * registry option.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAUtilities.Print;
using System;
using System.IO;

namespace HIPAAClaimPaymentMaster.Classes
{
    class ImagePathProvider835: StandardImagePathProvider
    {
        public ImagePathProvider835(string shortFileName) : base(shortFileName)
        { }
        public override bool SetOutputFolder()
        {
            Registry835 registry = Registry835.GetRegistryWrapper();
            Log835 log835 = Log835.GetLog();
            // Hands the image root and subfolder from the registry to the base class, which does
            // the folder setup.
            return base.OutputFolder(log835, registry.RegistryValue("ImageFilesDir"), true, registry.RegistryValue("ImageFolder")); 
        }
        public override bool GetPageForEachClaimValue()
        {
            Registry835 registry = Registry835.GetRegistryWrapper();
            // Only the exact value "SingleClaim" turns on one page per claim; a missing key means
            // false.
            return (registry.Exists("DisplayMode") && registry.RegistryValue("DisplayMode") == "SingleClaim");
        }
        /// <summary>
        /// Example: option "PatLastClaimID" with last name "Smith" and claim "123" gives
        /// "Smith_123", then the format extension is added.
        /// </summary>
        public override void GenerateImageFileName(DynamicArray record)
        {
            string fileName = "";
            Registry835 registry = Registry835.GetRegistryWrapper();
            if (registry["ImageFilename"] != null)
            {
                switch (registry["ImageFilename"].ToString())
                {
                    case "optClaimIDPlusFileName":
                        fileName = ShortFileName + "~" + record.Value(33, 1).StringValue;
                        break;
                    case "PatLastClaimID":
                        fileName = record.Value(40, 3).StringValue + "_" + record.Value(33, 1).StringValue;
                        break;
                    case "ClaimID":
                        fileName = record.Value(33, 1).StringValue;
                        break;
                    case "BillProvClaimID":
                        fileName = record.Value(20, 9).StringValue + "_" + record.Value(33, 1).StringValue;
                        break;
                }
            }
            // An unknown or missing option, or an empty claim value, leaves the name blank and
            // throws.
            if (fileName == "")
            {
                throw new Exception("The Image File Name is blank.");
            }
            // Invalid characters are replaced before the uniqueness check, so it tests the name
            // that will actually be used.
            fileName = ReplaceInvalidFileNameChars(fileName);
            fileName = CreateNonExistingFileName(fileName);
            _imageFileName = fileName + "." + (_imageFormat.ToLower());
        }
        private static string ReplaceInvalidFileNameChars(string name)
        {
            // Each invalid character becomes "_", for example "A/B" gives "A_B".
            return string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
