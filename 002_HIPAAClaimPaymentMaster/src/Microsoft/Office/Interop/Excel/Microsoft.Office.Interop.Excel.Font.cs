/*
 * Declares the COM dispatch interface for a font, exposing Bold, Name and Size as read-write
 * properties. Each accessor is an internal call bound through IDispatch by its dispatch ID, and
 * every value crosses as a variant, so callers pass and receive boxed objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font
    {
        /// <summary>
        /// The same dispatch ID sits on the property and on both accessors, so get and set reach
        /// one member.
        /// </summary>
        [DispId(96)]
        object Bold
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(96)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(96)]
            set;
        }

        [DispId(110)]
        object Name
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(110)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(110)]
            set;
        }

        [DispId(104)]
        object Size
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(104)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(104)]
            set;
        }
    }
}
