/*
 * Declares the COM dispatch interface for a set of borders, exposing only Weight as a read-write
 * variant. It can be enumerated, and DefaultMember marks _Default as its default member.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [DefaultMember("_Default")]
    [Guid("00020855-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Borders : IEnumerable
    {
        [DispId(120)]
        object Weight
        {
            [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(120)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
            [DispId(120)]
            set;
        }
    }
}
