/*
 * Declares two creatable COM classes, one holding hand-sign providers and one holding seal info
 * objects, each bound to a registered COM class by its Guid. Neither class has a managed body:
 * every method is an extern runtime call that dispatches to the COM object. Both share the same
 * shape. An indexed NewItem property has a getter and a setter under DispId 2, Remove takes an
 * index and returns an item under DispId 3, and RemoveAll is DispId 4.
 */
namespace BCStandardDataLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with FCanCreate lets `new` create the COM object that is registered under this
    /// Guid.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("805A523D-FE18-43B9-8B11-653832C12694")]
    [ComImport()]
    public class CHSPArrayClass : CHSPArray, IHSPArray {

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual CommonHandSignLib.IHandSignProvider get_NewItem([In()] int EltIdx);

        /// <summary>
        /// The getter and setter share DispId 2 because they are the two accessors of one property
        /// indexed by EltIdx.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual void set_NewItem([In()] int EltIdx, [MarshalAs(UnmanagedType.Interface), In()] CommonHandSignLib.IHandSignProvider pVal);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual CommonHandSignLib.IHandSignProvider Remove([In()] int EltIdx);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual void RemoveAll();
    }

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B69B5047-2B2E-47A1-BC8F-D338179571B1")]
    [ComImport()]
    public class CSealArrayClass : CSealArray, ISealArray {

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual BCSealDataTypeLib.ISealInfo get_NewItem([In()] int EltIdx);

        /// <summary>
        /// Same accessor pairing as the hand-sign array, but typed for seal info objects.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual void set_NewItem([In()] int EltIdx, [MarshalAs(UnmanagedType.Interface), In()] BCSealDataTypeLib.ISealInfo pVal);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual BCSealDataTypeLib.ISealInfo Remove([In()] int EltIdx);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern public virtual void RemoveAll();
    }
}
