/*
 * Declares .NET views of COM types for electronic seal data so managed code can create and drive a
 * native seal object. The enum fixes integer codes for seal verification outcomes. IHSPArray and
 * IOldSealObject are dual dispatch interfaces. CStandardDataObjectClass is an importable COM class
 * in which every member is extern. None of these members has a managed body: the runtime marshals
 * arguments as BSTR, VARIANT or interface pointers and forwards each call to the native object.
 * Each DispId ties a member to the dispatch id that late-bound callers use, so it has to agree
 * with the native object's ids.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BCStandardDataLib
{
    /// <summary>
    /// 电子印章验证状态的枚举类型。
    /// </summary>
    [Guid("EC39FB83-4B85-4730-9A8D-848D039AA947")]
    public enum ESEAL_VERIFY_STATUS
    {
        /// <summary>
        /// The explicit values matter because these statuses cross COM as plain integers; 0 is
        /// offline success, so a zero-initialized status variable reads as success rather than as
        /// an error.
        /// </summary>
        ESEAL_VERIFY_STATUS_OFFLINE_SUCCESS = 0, // 离线验证成功。表示印章离线验证成功。
        ESEAL_VERIFY_STATUS_OFFLINE_FAIL = 1, // 离线验证失败。表示印章离线验证失败。
        /// <summary>
        /// Online outcomes start at 2; a caller holding a raw int can map it back only by these
        /// numbers, so renumbering would change what existing values mean.
        /// </summary>
        ESEAL_VERIFY_STATUS_ONLINE_SUCCESS = 2, // 在线验证成功。表示印章在线验证成功。
        ESEAL_VERIFY_STATUS_ONLINE_FAIL = 3, // 在线验证失败。表示印章在线验证失败。
        /// <summary>
        /// 4 is kept apart from ONLINE_FAIL (3), so code that tests only for 3 will not treat this
        /// case as a failed check.
        /// </summary>
        ESEAL_VERIFY_STATUS_ONLINE_FALSE = 4, // 在线验证无结果。表示印章在线验证无结果。
        /// <summary>
        /// 5 lets a caller tell an unreachable network apart from a verdict on the seal itself.
        /// </summary>
        ESEAL_VERIFY_STATUS_NETWORK_FAIL = 5, // 网络访问失败。表示印章在线验证时，无法进行网络访问。
        /// <summary>
        /// 6 is the catch-all; any new code would need a number above it to keep the existing
        /// values stable.
        /// </summary>
        ESEAL_VERIFY_STATUS_OTHER_FAIL = 6, // 其他错误。表示印章验证时的其他错误。
    }

    /// <summary>
    /// Interface IHSPArray 手写签名数组对象接口
    /// </summary>
    [ComImport]
    [Guid("1D765471-3903-4FE7-AEF1-DF749F39C1BF")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IHSPArray
    {
        /// <summary>
        /// get_NewItem and set_NewItem share DispId 2 because IDispatch addresses a property's
        /// getter and setter by one id and tells them apart by the invoke kind; SpecialName marks
        /// both as accessors of a property indexed by EltIdx rather than as ordinary methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommonHandSignLib.IHandSignProvider get_NewItem([In] int EltIdx);

        /// <summary>
        /// pVal crosses as a COM interface pointer, so any object stored here must be visible to
        /// COM as IHandSignProvider.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(2)]
        void set_NewItem([In] int EltIdx, [In, MarshalAs(UnmanagedType.Interface)] CommonHandSignLib.IHandSignProvider pVal);

        /// <summary>
        /// Takes the index of the element to drop and hands back an IHandSignProvider as its return
        /// value; the valid index range is enforced by the native object, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommonHandSignLib.IHandSignProvider Remove([In] int EltIdx);

        /// <summary>
        /// No PreserveSig is set, so a failing HRESULT from the native call is raised by the
        /// runtime as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveAll();
    }

    /// <summary>
    /// 旧版印记数据对象的接口
    /// </summary>
    [ComImport]
    [Guid("9EACE363-D6F5-4AD8-A5BB-6D3546F2CCDC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [DefaultMember("verifySig")]
    public interface IOldSealObject
    {
        /// <summary>
        /// DispId 0 is the dispatch default value, matching DefaultMember("verifySig"), so a
        /// late-bound call on the object itself runs verification; ErrorInfo is [In, Out] ref, so
        /// the caller's string is sent in and then replaced, unlike the out-only ErrorInfo of the
        /// class's verifySig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        int verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrorInfo);
    }

    /// <summary>
    /// 标准印章数据对象的 COM 类。
    /// </summary>
    [ComImport]
    [Guid("BDF6BBFC-A8B5-41CB-BD4E-00CBE26547DE")]
    [System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_IStandardDataObjectEvents))]
	[DefaultMember("DataValid"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CStandardDataObjectClass : IStandardDataObject3, CStandardDataObject, _IStandardDataObjectEvents_Event, IStandardDataObject2, IStandardDataObject
    {
        /// <summary>
        /// Because the class is ComImport, new creates the native object through COM from the class
        /// Guid; with ClassInterfaceType.None no class interface is generated, so callers reach
        /// these members through the interfaces listed on the class.
        /// </summary>
        [DispId(1)]
        public extern virtual bool DataValid { get; [param: In] set; }
        /// <summary>
        /// ErrorInfo is out only, so whatever the caller held in it beforehand is not sent;
        /// InternalCall with MethodCodeType.Runtime tells the runtime to supply the body that
        /// forwards the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(6)]
        public extern virtual int verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr)] out string ErrorInfo);
        /// <summary>
        /// SealInfo and SignSealInfo cross as interface pointers both ways: the getter returns a
        /// runtime wrapper around the native interface, and the setter hands the native object a
        /// COM reference.
        /// </summary>
        [DispId(17)]
        public extern virtual BCSealDataTypeLib.ISealInfo SealInfo { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(18)]
        public extern virtual BCSealDataTypeLib.ISigningInfo SignSealInfo { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// IsDirty has a setter as well as a getter, so managed code can reset or raise the flag
        /// itself.
        /// </summary>
        [DispId(20)]
        public extern virtual bool IsDirty { get; [param: In] set; }
        /// <summary>
        /// A null managed string is passed as a null BSTR, which is distinct from an empty BSTR.
        /// </summary>
        [DispId(32)]
        public extern virtual string DataIdentity { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(36)]
        public extern virtual BCClientDataLib.IExtraDataProvider CDProvider { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Save and Load type their argument as a raw IUnknown, so the signature does not restrict
        /// which COM object is passed; if the native object rejects it, the runtime raises the
        /// returned error as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(7)]
        public extern virtual void Save([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(8)]
        public extern virtual void Load([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(9)]
        public extern virtual int GetMaxSize();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(10)]
        public extern virtual void SignMyself();
        /// <summary>
        /// SaveFormat is a bare int and the result is a VARIANT turned into a managed object, so
        /// the valid format codes and the kind of value returned are set by the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(11)]
        public extern virtual object SaveAs([In] int SaveFormat);
        /// <summary>
        /// vData is marshalled as a VARIANT, the same kind of value SaveAs returns; a managed
        /// string, array or boxed value is converted to the matching VARIANT type before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(12)]
        public extern virtual void LoadFrom([MarshalAs(UnmanagedType.Struct), In] object vData);
        /// <summary>
        /// TempSignInfo has only a getter, so the temporary signing object can be read but not
        /// replaced here; ids 100 to 105 run from this property through SignSeal, ShowVerify,
        /// ShowMyself, AutoSeal and Resign.
        /// </summary>
        [DispId(100)]
        public extern virtual BCSealDataTypeLib.CTempSign TempSignInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(23)]
        public extern virtual int SignType { get; [param: In] set; }
        /// <summary>
        /// CopyFrom accepts any IStandardDataObject, and this class implements that interface, so
        /// one instance can be passed to another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(15)]
        public extern virtual void CopyFrom([MarshalAs(UnmanagedType.Interface), In] IStandardDataObject pCopy);
        /// <summary>
        /// OldSealObject holds an IOldSealObject, whose default member is verifySig; the id 200
        /// sits apart from xml at 201 and from the monitor members at 211 to 214.
        /// </summary>
        [DispId(200)]
        public extern virtual IOldSealObject OldSealObject { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// The bool return and a failing HRESULT are separate outcomes: false comes back as a
        /// value, while a native error surfaces as an exception, so callers need to handle both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(101)]
        public extern virtual bool SignSeal([In] bool SealRatherThanSign, [In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In, MarshalAs(UnmanagedType.BStr)] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        /// <summary>
        /// ShowVerify adds a dialog caption and a document title to the same VerifyOnline, ServerIP
        /// and out ErrorInfo inputs that verifySig takes, and like verifySig it returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(102)]
        public extern virtual int ShowVerify([In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In, MarshalAs(UnmanagedType.BStr)] string DocTitle, [In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr)] out string ErrorInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(103)]
        public extern virtual void ShowMyself([In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In] int Reserved);
        /// <summary>
        /// AutoSeal takes the same Memory and OprDesc strings as SignSeal but no caption or
        /// seal-versus-sign choice, and it returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(104)]
        public extern virtual void AutoSeal([In, MarshalAs(UnmanagedType.BStr)] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        /// <summary>
        /// When a C# caller omits ToSignMsg, Type.Missing is passed, which reaches COM as a
        /// missing-parameter VARIANT rather than as an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(105)]
        public extern virtual void Resign([MarshalAs(UnmanagedType.Struct), Optional, In] object ToSignMsg);
        /// <summary>
        /// xml reads and writes the object's state as a single BSTR, a text form beside the VARIANT
        /// form used by SaveAs and LoadFrom.
        /// </summary>
        [DispId(201)]
        public extern virtual string xml { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Unlike verifySig, AsyncVerify has no return value and no ErrorInfo, so no result comes
		/// back through this call.
		/// </summary>
		[DispId(211), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void AsyncVerify([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP);
        /// <summary>
        /// OneMonitor crosses as an interface pointer, so the object passed must be visible to COM
        /// as ISDOMonitor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(212)]
        public extern virtual void AddEventMonitor([In, MarshalAs(UnmanagedType.Interface)] ISDOMonitor OneMonitor);
        /// <summary>
        /// A monitor is named here by ProgID, with an optional DllPath VARIANT; UnregisterMonitor
        /// takes only the ProgID, so the ProgID is the key that links the pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(213)]
        public extern virtual void RegisterMonitor([In, MarshalAs(UnmanagedType.BStr)] string ProgID, [MarshalAs(UnmanagedType.Struct), Optional, In] object DllPath);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)][DispId(214)]
        public extern virtual void UnregisterMonitor([In, MarshalAs(UnmanagedType.BStr)] string ProgID);
		/// <summary>
		/// OldVersion is write-only, carries no DispId attribute, and its value is marshalled as a
		/// VARIANT.
		/// </summary>
		public extern virtual object OldVersion { [param: MarshalAs(UnmanagedType.Struct), In] set; }

        /// <summary>
        /// Explicit IStandardDataObject2 members: a call made through an IStandardDataObject2
        /// reference binds here rather than to the public members, and the runtime forwards it to
        /// the native object through that interface, so each signature and its marshalling must
        /// match that interface.
        /// </summary>
        extern bool IStandardDataObject2.DataValid { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        extern BCSealDataTypeLib.ISealInfo IStandardDataObject2.SealInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern BCSealDataTypeLib.ISigningInfo IStandardDataObject2.SignSealInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern bool IStandardDataObject2.IsDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        extern string IStandardDataObject2.DataIdentity { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern BCClientDataLib.IExtraDataProvider IStandardDataObject2.CDProvider { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// As with the public verifySig, ErrorInfo is out only here, not the [In, Out] ref form
        /// used by IOldSealObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IStandardDataObject2.verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr)] out string ErrorInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.Save([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.Load([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IStandardDataObject2.GetMaxSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.SignMyself();
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall)]
        extern object IStandardDataObject2.SaveAs([In] int SaveFormat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.LoadFrom([In, MarshalAs(UnmanagedType.Struct)] object vData);
        /// <summary>
        /// TempSignInfo keeps only a getter through this interface as well.
        /// </summary>
        extern BCSealDataTypeLib.CTempSign IStandardDataObject2.TempSignInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        extern int IStandardDataObject2.SignType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.CopyFrom([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject pCopy);
        extern IOldSealObject IStandardDataObject2.OldSealObject { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IStandardDataObject2.SignSeal([In] bool SealRatherThanSign, [In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In, MarshalAs(UnmanagedType.BStr)] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IStandardDataObject2.ShowVerify([In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In, MarshalAs(UnmanagedType.BStr)] string DocTitle, [In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr)] out string ErrorInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.ShowMyself([In, MarshalAs(UnmanagedType.BStr)] string DialogCaption, [In] int Reserved);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.AutoSeal([In, MarshalAs(UnmanagedType.BStr)] string Memory, [In, MarshalAs(UnmanagedType.BStr)] string OprDesc);
        /// <summary>
        /// ToSignMsg keeps the Optional VARIANT marshalling of the public Resign, so an omitted
        /// argument arrives in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject2.Resign([In, Optional, MarshalAs(UnmanagedType.Struct)] object ToSignMsg);
        extern string IStandardDataObject2.xml { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// OldVersion closes the IStandardDataObject2 block; the IStandardDataObject block below
        /// declares no OldVersion, xml, dialog, AutoSeal, Resign or monitor members.
        /// </summary>
        extern object IStandardDataObject2.OldVersion { [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Explicit IStandardDataObject members, the interface that CopyFrom takes as its
        /// parameter; a reference typed as IStandardDataObject reaches only the members declared in
        /// this block.
        /// </summary>
        extern bool IStandardDataObject.DataValid { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        extern BCSealDataTypeLib.ISealInfo IStandardDataObject.SealInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern BCSealDataTypeLib.ISigningInfo IStandardDataObject.SignSealInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern bool IStandardDataObject.IsDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        extern string IStandardDataObject.DataIdentity { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern BCClientDataLib.IExtraDataProvider IStandardDataObject.CDProvider { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IStandardDataObject.verifySig([In] bool VerifyOnline, [In, MarshalAs(UnmanagedType.BStr)] string ServerIP, [MarshalAs(UnmanagedType.BStr)] out string ErrorInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject.Save([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject.Load([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IStandardDataObject.GetMaxSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject.SignMyself();
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall)]
        extern object IStandardDataObject.SaveAs([In] int SaveFormat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject.LoadFrom([In, MarshalAs(UnmanagedType.Struct)] object vData);
        extern BCSealDataTypeLib.CTempSign IStandardDataObject.TempSignInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        extern int IStandardDataObject.SignType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        /// <summary>
        /// Through this base interface CopyFrom still takes an IStandardDataObject, so copies
        /// between instances work whichever interface the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStandardDataObject.CopyFrom([In, MarshalAs(UnmanagedType.Interface)] IStandardDataObject pCopy);
        /// <summary>
        /// OldSealObject is the last member of the base block and keeps the same interface-pointer
        /// marshalling as the public property.
        /// </summary>
        extern IOldSealObject IStandardDataObject.OldSealObject { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
