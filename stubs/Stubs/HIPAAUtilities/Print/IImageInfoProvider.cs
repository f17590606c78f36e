// Stand-in for the maker's HIPAAUtilities.Print.IImageInfoProvider: writes the index of the image files.
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// Called once for each record drawn on an image: shortFileName is the EDI file, imageFilePath
    /// the image that shows the record.
    /// </summary>
    public interface IImageInfoProvider
    {
        void WriteImageInfoFile(string shortFileName, string imageFilePath, DynamicArray record);

        void WriteImageInfoRecord(string shortFileName, string imageFilePath, DynamicArray record);
    }
}
