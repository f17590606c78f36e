// Stand-in for Excel's primary interop assembly (Microsoft.Office.Interop.Excel): the COM declarations Excel835 calls, no managed Excel.
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("Excel")]
[assembly: Guid("00020813-0000-0000-C000-000000000046")]

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = -4138,
        xlThick = 4
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105,
        xlColorIndexNone = -4142
    }

    /// <summary>
    /// Only three alignments are declared here; Excel's XlHAlign also has general, fill, justify,
    /// distributed and center-across-selection.
    /// </summary>
    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152
    }

    public enum XlVAlign
    {
        xlVAlignBottom = -4107,
        xlVAlignCenter = -4108,
        xlVAlignTop = -4160
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2
    }

    /// <summary>
    /// The application object. Members are dispatched by their DispId.
    /// </summary>
    [ComImport]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application
    {
        /// <summary>
        /// This stub declares six members of the application object, while Excel's interop
        /// interface has many more.
        /// </summary>
        [DispId(308)]
        Workbook ActiveWorkbook { [return: MarshalAs(UnmanagedType.Interface)] [DispId(308)] get; }

        [DispId(485)]
        Sheets Sheets { [return: MarshalAs(UnmanagedType.Interface)] [DispId(485)] get; }

        [DispId(993)]
        int SheetsInNewWorkbook { [DispId(993)] get; [DispId(993)] set; }

        [DispId(558)]
        bool Visible { [DispId(558)] get; [DispId(558)] set; }

        [DispId(572)]
        Workbooks Workbooks { [return: MarshalAs(UnmanagedType.Interface)] [DispId(572)] get; }

        [DispId(302)]
        void Quit();
    }

    /// <summary>
    /// `new Application()` creates the COM class registered under ApplicationClass's CLSID.
    /// </summary>
    [ComImport]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// This class has no members and implements no interface, whereas the interop ApplicationClass
    /// implements _Application and the application events.
    /// </summary>
    [ComImport]
    [Guid("00024500-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks : IEnumerable
    {
        [DispId(181)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Template);

        [DispId(277)]
        void Close();

        [DispId(1923)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] object UpdateLinks,
            [In] [Optional] object ReadOnly, [In] [Optional] object Format, [In] [Optional] object Password,
            [In] [Optional] object WriteResPassword, [In] [Optional] object IgnoreReadOnlyRecommended,
            [In] [Optional] object Origin, [In] [Optional] object Delimiter, [In] [Optional] object Editable,
            [In] [Optional] object Notify, [In] [Optional] object Converter, [In] [Optional] object AddToMru,
            [In] [Optional] object Local, [In] [Optional] object CorruptLoad);
    }

    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        /// <summary>
        /// A VARIANT that holds the active sheet (a Worksheet or a Chart).
        /// </summary>
        [DispId(307)]
        object ActiveSheet { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(307)] get; }

        [DispId(485)]
        Sheets Sheets { [return: MarshalAs(UnmanagedType.Interface)] [DispId(485)] get; }

        [DispId(277)]
        void Close([In] [Optional] object SaveChanges, [In] [Optional] object Filename, [In] [Optional] object RouteWorkbook);

        [DispId(1925)]
        void SaveAs([In] [Optional] object Filename, [In] [Optional] object FileFormat, [In] [Optional] object Password,
            [In] [Optional] object WriteResPassword, [In] [Optional] object ReadOnlyRecommended,
            [In] [Optional] object CreateBackup,
            [In] [Optional] [DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode,
            [In] [Optional] object ConflictResolution, [In] [Optional] object AddToMru, [In] [Optional] object TextCodepage,
            [In] [Optional] object TextVisualLayout, [In] [Optional] object Local);
    }

    /// <summary>
    /// The sheets of a workbook; the default member takes a 1-based index or a sheet name.
    /// </summary>
    [ComImport]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// Only the default member is declared here; Excel's interop Sheets also has Count, Add and
        /// Item.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        object this[[In] object Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0)] get; }
    }

    /// <summary>
    /// Excel's Range property takes one or two cells; here it is the whole-sheet range whose
    /// default member takes them, so Range[a, b] reads the same.
    /// </summary>
    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet
    {
        [DispId(238)]
        Range Cells { [return: MarshalAs(UnmanagedType.Interface)] [DispId(238)] get; }

        [DispId(197)]
        Range Range { [return: MarshalAs(UnmanagedType.Interface)] [DispId(197)] get; }

        [DispId(258)]
        Range Rows { [return: MarshalAs(UnmanagedType.Interface)] [DispId(258)] get; }

        [DispId(197)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Range get_Range([In] object Cell1, [In] [Optional] object Cell2);
    }
}
