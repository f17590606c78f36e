/*
 * Declares the COM dispatch interface for a range, with members to read and write values, merge,
 * fit, draw borders and set font, alignment and text wrapping. Every member is called through
 * IDispatch by its dispatch ID, and values cross as variants, so callers pass and get back boxed
 * objects. Borders, Cells and Font hand back further interfaces, and Cells returns another Range,
 * so calls can be chained from a range to its cells.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// Returns a variant rather than void, so callers may ignore the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(237)]
        object AutoFit();

        /// <summary>
        /// An omitted Weight defaults to XlBorderWeight.xlThin and an omitted ColorIndex to
        /// XlColorIndex.xlColorIndexAutomatic, while LineStyle and Color are variants that may be
        /// left out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(1067)]
        object BorderAround([In] [Optional] [MarshalAs(UnmanagedType.Struct)]
            object LineStyle, [In] [Optional] [DefaultParameterValue(XlBorderWeight.xlThin)]
            XlBorderWeight Weight, [In] [Optional] [DefaultParameterValue(XlColorIndex.xlColorIndexAutomatic)]
            XlColorIndex ColorIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)]
            object Color);

        /// <summary>
        /// Returns the Borders interface declared alongside, whose Weight can then be set.
        /// </summary>
        [DispId(435)]
        Borders Borders
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(435)]
            get;
        }

        /// <summary>
        /// Returns the cells as another Range, which the default indexer can then address by row
        /// and column.
        /// </summary>
        [DispId(238)]
        Range Cells
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(238)]
            get;
        }

        /// <summary>
        /// Dispatch ID 0 makes this the default member; row and column are optional variants, and
        /// IndexerName exposes it as _Default.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        object this[[In] [Optional] [MarshalAs(UnmanagedType.Struct)]
            object RowIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)]
            object ColumnIndex]
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(0)]
            get;

            [param: In]
            [param: Optional]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(0)]
            set;
        }

        [DispId(146)]
        Font Font
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(146)]
            get;
        }

        [DispId(136)]
        object HorizontalAlignment
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(136)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(136)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(564)]
        void Merge([In] [Optional] [MarshalAs(UnmanagedType.Struct)]
            object Across);

        /// <summary>
        /// Read-write variant property: set it with a boxed value and cast what the getter returns.
        /// </summary>
        [DispId(1388)]
        object Value2
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(1388)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(1388)]
            set;
        }

        [DispId(137)]
        object VerticalAlignment
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(137)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(137)]
            set;
        }

        [DispId(276)]
        object WrapText
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(276)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(276)]
            set;
        }
    }
}
