/*
 * Declares managed views of COM interfaces for a data object that carries seal and signing
 * information, so .NET code can call an object implemented outside the runtime. No member has a
 * managed body: each is marked InternalCall with runtime code type, so the CLR forwards the call
 * to the COM object and converts arguments as the MarshalAs attributes say (BSTR strings, VARIANT
 * objects, interface pointers). IStandardDataObject holds the flags, seal data and persistence
 * methods, and IStandardDataObject2 extends it with dialog and sealing operations.
 * IStandardDataAdapter converts such an object to and from XML or an older form, ISealArray edits
 * seal entries by index, and ISDOMonitor declares notification-style methods whose ref parameters
 * return values to the caller. Member order inside each interface fixes its vtable slots, so
 * reordering or inserting members breaks early-bound calls.
 */
namespace BCStandardDataLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The dual flag lets callers bind either through the vtable in declaration order or by name
    /// through IDispatch using the DispId values. OleAutomation limits parameters to
    /// automation-compatible types.
    /// </summary>
    [Guid("4AE46E96-D715-4728-94B2-264D4D706FFC"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    [ComImport]
    public interface ISDOMonitor
    {
        /// <summary>
        /// DispId 1 is kept apart from the On methods, which run from 0x2710 (10000) up to 0x2718
        /// (10008).
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAttributeChanged([In] int AttributeType);
        /// <summary>
        /// Description and Canceled are marshaled in both directions, so whatever the
        /// implementation writes into them is copied back to the caller after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2710)]
        void OnBeforeSeal([In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SealObject, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out] ref bool Canceled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2711)]
        void OnBeforeSign([In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.CTempSign SignObject, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out] ref bool Canceled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2712)]
        void OnHandDrawn([In, MarshalAs(UnmanagedType.Interface)] CommonHandSignLib.IPictureTransform DrawnImage, [In, Out] ref bool Canceled);
        /// <summary>
        /// Seals arrives as an IDispatch pointer, so its members can only be reached late-bound
        /// unless it is cast to a known interface. SelectedIndex is in/out, so the implementation
        /// can replace the index the caller passed in.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSelectSeal([In, MarshalAs(UnmanagedType.IDispatch)] object Seals, [In, Out] ref int SelectedIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2714)]
        void OnSelectHandSign([In, MarshalAs(UnmanagedType.IDispatch)] object HandSignWays, [In, Out] ref int SelectedIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2715)]
        void OnSealSelected([In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SelectedSeal, [In, Out] ref bool Canceled);
        /// <summary>
        /// Memory is an in/out BSTR: the incoming text can be read, and a replacement string is
        /// copied back to the caller.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnGetLogInfo([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Memory);
        /// <summary>
        /// SignTime is passed by reference, so a value the implementation assigns replaces the
        /// caller's DateTime.
        /// </summary>
        [DispId(0x2717), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnGetSignTime([In, Out] ref DateTime SignTime);
        /// <summary>
        /// Both arguments are input only, so nothing written to them reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2718)]
        void OnVerifyResult([In] int ResultStatus, [In, MarshalAs(UnmanagedType.BStr)] string Description);
    }

    /// <summary>
    /// Exposes an indexed property and removal methods; any count or enumeration is reached through
    /// IDispatch or other interfaces, not through this vtable.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("9FE7E53A-F7F5-403F-93D1-8D82933E0015")]
    [ComImport]
    public interface ISealArray
    {
        /// <summary>
        /// get_NewItem and set_NewItem share DispId 2 and carry SpecialName, which makes them the
        /// get and put accessors of one indexed property. C# cannot declare a named indexed
        /// property, so they appear as two methods.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        BCSealDataTypeLib.ISealInfo get_NewItem([In] int EltIdx);
        /// <summary>
        /// The put accessor takes the index first and the value last, following the COM propput
        /// convention.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_NewItem([In] int EltIdx, [In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BCSealDataTypeLib.ISealInfo Remove([In] int EltIdx);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
    }

    /// <summary>
    /// Works on an IStandardDataObject passed in, not on state of its own, so one adapter instance
    /// can serve many data objects.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("6C98C840-DEFB-4120-8602-0B7294EC625F")]
    [ComImport]
    public interface IStandardDataAdapter
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToXML([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject sdo);
        /// <summary>
        /// The data object is passed as an input interface pointer and is filled from xml, so the
        /// caller's object is changed in place.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FromXML([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject sdo, [In, MarshalAs(UnmanagedType.BStr)] string xml);
        /// <summary>
        /// OldObject is marshaled as a VARIANT, so it can carry an interface, a string or another
        /// automation value.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FromOldVersion([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject sdo, [In, MarshalAs(UnmanagedType.Struct)] object OldObject);
    }

    /// <summary>
    /// DefaultMember pairs with DataValid's DispId 0, the dispatch default value, so a late-bound
    /// caller that reads the object without naming a member reaches DataValid.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("7A67EF0D-EB6C-413C-9245-6AD73DBAFB15")]
    [DefaultMember("DataValid")]
    [ComImport]
    public interface IStandardDataObject
    {
        [DispId(0)]
        bool DataValid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] set; }
        [DispId(1)]
        BCSealDataTypeLib.ISealInfo SealInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        [DispId(2)]
        BCSealDataTypeLib.ISigningInfo SignSealInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] set; }
        [DispId(3)]
        bool IsDirty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        /// <summary>
        /// DataIdentity crosses as a BSTR in both directions.
        /// </summary>
        [DispId(4)]
        string DataIdentity { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)]
        BCClientDataLib.IExtraDataProvider CDProvider { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// The int result comes from the COM call itself, and ErrorInfo is output only, so the
        /// caller's incoming value is never sent to the object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr), Out] out string ErrorInfo);
        /// <summary>
        /// pUnk crosses as a raw IUnknown, so the object can QueryInterface it for whatever storage
        /// interface it supports.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void Load([MarshalAs(UnmanagedType.IUnknown), In] object pUnk);
        /// <summary>
        /// Returns an int, so sizes above Int32.MaxValue cannot be reported through this call.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxSize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void SignMyself();
        /// <summary>
        /// The result is a VARIANT turned into a managed object, and its runtime type can depend on
        /// the format requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SaveAs([In] int SaveFormat);
        /// <summary>
        /// Counterpart of SaveAs: vData is a VARIANT, so the value SaveAs returned can be passed
        /// straight back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void LoadFrom([In, MarshalAs(UnmanagedType.Struct)] object vData);
        /// <summary>
        /// Read-only: the interface declares no setter, so the temporary signing object can only be
        /// fetched.
        /// </summary>
        [DispId(13)]
        BCSealDataTypeLib.CTempSign TempSignInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(14)]
        int SignType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] set; }
        /// <summary>
        /// pCopy is typed as the base interface, so an IStandardDataObject2 can also be passed as
        /// the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject pCopy);
        /// <summary>
        /// DispId 0x10 is 16, the last inherited slot; members added by the derived interface start
        /// at 0x65.
        /// </summary>
        [DispId(0x10)]
        IOldSealObject OldSealObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] set; }
    }

    /// <summary>
    /// COM interop does not build the derived vtable from C# interface inheritance, so every base
    /// member is declared again with new, in the same order and with the same DispIds, so slots
    /// after the IUnknown and IDispatch entries match. Dropping or reordering these redeclarations
    /// would shift SignSeal and the members after it onto the wrong vtable entries.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), DefaultMember("DataValid"), Guid("A3F9210B-DCED-4426-9D37-5B0CDBF5767D")]
    public interface IStandardDataObject2 : IStandardDataObject
    {
        /// <summary>
        /// Calling through this redeclared member reaches the first dispatch slot, the same member
        /// the base interface reaches with DispId 0.
        /// </summary>
        [DispId(0)]
        new bool DataValid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] set; }
        [DispId(1)]
        new BCSealDataTypeLib.ISealInfo SealInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        [DispId(2)]
        new BCSealDataTypeLib.ISigningInfo SignSealInfo { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3)]
        new bool IsDirty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [param: In] [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(4)]
        new string DataIdentity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] set; }
        [DispId(5)]
        new BCClientDataLib.IExtraDataProvider CDProvider { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr), Out] out string ErrorInfo);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Save([MarshalAs(UnmanagedType.IUnknown), In] object pUnk);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Load([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        new int GetMaxSize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        new void SignMyself();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object SaveAs([In] int SaveFormat);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void LoadFrom([In, MarshalAs(UnmanagedType.Struct)] object vData);
        [DispId(13)]
        new BCSealDataTypeLib.CTempSign TempSignInfo { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(14)]
        new int SignType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] get; [param: In] [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        new void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject pCopy);
        [DispId(0x10)]
        new IOldSealObject OldSealObject { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] set; }
        /// <summary>
        /// DispIds for the added members start at 0x65 (101), well clear of the inherited range 0
        /// to 0x10. Four inputs and a bool result; nothing is returned through the parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        bool SignSeal([In] bool SealRatherThanSign, [In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [MarshalAs(UnmanagedType.BStr), In] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        /// <summary>
        /// Takes the same VerifyOnline, ServerIP and ErrorInfo parameters as verifySig and adds two
        /// caption strings before them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        int ShowVerify([MarshalAs(UnmanagedType.BStr), In] string DialogCaption, [MarshalAs(UnmanagedType.BStr), In] string DocTitle, [In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr), Out] out string ErrorInfo);
        /// <summary>
        /// Reserved is an int input.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowMyself([MarshalAs(UnmanagedType.BStr), In] string DialogCaption, [In] int Reserved);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        void AutoSeal([MarshalAs(UnmanagedType.BStr), In] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        /// <summary>
        /// ToSignMsg is an optional VARIANT, so C# callers may leave it out and the runtime passes
        /// a missing-argument value in its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        void Resign([In, MarshalAs(UnmanagedType.Struct), Optional] object ToSignMsg);
        /// <summary>
        /// The xml property uses DispId 0x6a (106), separate from the adapter's ToXML and FromXML,
        /// and works on this object directly.
        /// </summary>
        [DispId(0x6a)]
        string xml { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Write-only: there is no getter, so the value is consumed by the object and cannot be
        /// read back through this interface.
        /// </summary>
        [DispId(0x6b)]
        object OldVersion { [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
