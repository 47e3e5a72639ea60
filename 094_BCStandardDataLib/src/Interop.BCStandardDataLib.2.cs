namespace BCStandardDataLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    
    
    /// <summary>
    /// The GuidAttribute gives this enum the same identity it has in the type library. Its values
    /// 0, 1 and 2 cross COM as plain 32-bit integers with no name attached. They therefore have to
    /// keep the native numbering, because renumbering one changes which kind of mark the native
    /// object receives. For example, a seal would become a handwritten signature if SIGN_TYPE_SEAL
    /// and SIGN_TYPE_SIGN were swapped.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ACC61121-57D1-4486-BFE8-33B64402B186")]
    public enum SIGN_TYPE
    {
        /// <summary>
        ///  印章
        /// </summary>
        SIGN_TYPE_SEAL = 0,
        
        /// <summary>
        ///  手写签名
        /// </summary>
        SIGN_TYPE_SIGN = 1,
        
        /// <summary>
        ///  老版本印章手写,对应定义eSignature
        /// </summary>
        SIGN_TYPE_OLD_VERSION = 2,
    }
    
    /// <summary>
    /// The two base formats, 0 and 1, fit inside the low 16 bits that SAVE_FORMAT_MASK (0xFFFF)
    /// covers. SAVE_FORMAT_COMPRESS (0x10000) is the first bit above that mask, so it can be OR-ed
    /// onto a base format in the int that SaveAs takes. Worked example: SAVE_FORMAT_ARRAY |
    /// SAVE_FORMAT_COMPRESS = 1 | 65536 = 65537, and 65537 &amp; SAVE_FORMAT_MASK gives back 1. The
    /// enum has no [Flags] attribute, so a combined value such as 65537 prints as a number rather
    /// than as names joined by commas.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("52350E27-AFEB-4CFD-90CD-EB04AF3DC79C")]
    public enum SAVE_FORMAT
    {
        /// <summary>
        ///  用字符串形式返回，方便保存进文本文件
        /// </summary>
        SAVE_FORMAT_STRING = 0,
        
        /// <summary>
        ///  用字节数组形式返回
        /// </summary>
        SAVE_FORMAT_ARRAY = 1,
        
        /// <summary>
        ///  压缩存储
        /// </summary>
        SAVE_FORMAT_COMPRESS = 65536,
        
        /// <summary>
        ///  用户输入的值应该屏蔽的位
        /// </summary>
        SAVE_FORMAT_MASK = 65535,
    }
    
    /// <summary>
    /// Several unrelated groups of constants share this one enum, so their values must stay
    /// distinct only within each group. ATTRIBUTE_CHANGED_ID (1) equals the DispId of
    /// OnAttributeChanged. BEFORE_SEAL_ID through VERIFY_RESULT_ID (10000 to 10008) equal, one for
    /// one, the DispIds of the remaining event methods on _IStandardDataObjectEvents, in the same
    /// order. A change on either side therefore has to be made on both. The two SELECT_RESULT
    /// values are negative, so neither can equal a zero-based index such as the SelectedIndex that
    /// OnSelectSeal hands back.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("EFC72B43-8856-4A9E-B634-C3483FFBCF40")]
    public enum SDO_CONSTS
    {
        /// <summary>
        /// 
        ///CReport对象的版本号
        /// 版本1.1要升级至1.2
        /// </summary>
        OBJECT_VERSION_2_0 = 16777216,
        
        /// <summary>
        /// 
        ///版本2.0要升级至3.0
        /// </summary>
        OBJECT_VERSION_3_0 = 16842752,
        /// <summary>
        /// In hex the three version constants are 0x01000000, 0x01010000 and 0x01020000, each 65536
        /// above the one before. Because they increase with the version their names give, plain
        /// integer comparison orders them: OBJECT_VERSION_3_1 &gt; OBJECT_VERSION_3_0 &gt;
        /// OBJECT_VERSION_2_0.
        /// </summary>
        OBJECT_VERSION_3_1 = 16908288,
        
        /// <summary>
        /// 
        ///选择对话框返回值取消
        /// </summary>
        SELECT_RESULT_CANCEL = -1,
        
        /// <summary>
        /// 
        ///选择对话框返回值继续执行
        /// </summary>
        SELECT_RESULT_CONTINUE = -2,
        
        /// <summary>
        /// 
        ///保存文档属性(文件头)修改的对象属性ID
        /// </summary>
        ATTRIBUTE_CHANGED_ID = 1,
        
        /// <summary>
        /// 
        ///印章盖章前Event
        /// </summary>
        BEFORE_SEAL_ID = 10000,
        
        /// <summary>
        /// 
        ///手写签名前Event
        /// </summary>
        BEFORE_SIGN_ID = 10001,
        
        /// <summary>
        /// 
        ///生成手写笔迹后Event
        /// </summary>
        HAND_DRAWN_ID = 10002,
        
        /// <summary>
        /// 
        ///需要选择使用哪个印章Event
        /// </summary>
        SELECT_SEAL_ID = 10003,
        
        /// <summary>
        /// 
        ///需要选择使用哪其手写笔迹生成Event
        /// </summary>
        SELECT_HANDSIGN_ID = 10004,
        
        /// <summary>
        /// 
        ///选择印章完毕后Event
        /// </summary>
        SEAL_SELECTED_ID = 10005,
        
        /// <summary>
        /// 
        ///执行印章/手写笔迹验证时，要求取得操作描述串
        /// </summary>
        GET_LOGINFO_ID = 10006,
        
        /// <summary>
        /// 
        ///执行印章/手写笔迹验证时，要求取得签章当时时间
        /// </summary>
        GET_SIGNTIME_ID = 10007,
        
        /// <summary>
        /// 
        ///印章/手写笔迹验证后，获取EV的验证结果
        /// </summary>
        VERIFY_RESULT_ID = 10008,
    }
    
    /// <summary>
    /// IStandardDataObject3 接口
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0204DFB3-0749-4C94-926C-0D1F6F9CE8E8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Reflection.DefaultMemberAttribute("DataValid")]
    public interface IStandardDataObject3 : BCStandardDataLib.IStandardDataObject2 {
        
        /// <summary>
        /// 
        ///签名数据所生成前面的所有对象，是否还保持原样，即校验总的关键数据的摘要与MD5摘要
        /// 返回验证的结果，详细文档参阅《印章资源组使用说明.doc》的“4.3 卡片验证”
        /// </summary>
        /// <param name="VerifyOnline">是否检验印章在线状态(0:不校验/1:连网校验)</param>
        /// <param name="ServerIP">印章在线状态校验服务器的IP地址(可选,默认值为正式服务器IP)</param>
        /// <returns>
        /// 0 印章检验合法/ 1 网络连接不成功（缺少相关的验证服务器）/ 2 校验过程有错／印章数据被篡改/ -2 印章在线状态不匹配/ -1 印章已失效/ 3 有新版印章，旧版本不能进行验证
        /// </returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int verifySig([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool VerifyOnline, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerIP, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ErrorInfo);
        
        /// <summary>
        ///     
        ///取得卡片完整数据，用于卡片打包；数据形式可以为文本数据，也可以是二进制数据；注意文本数据本身的长度不得超签章卡片的总长度
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnk);
        
        /// <summary>
        ///     
        ///装入卡片完整数据，用于卡片解包
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnk);
        
        /// <summary>
        ///     
        ///取得卡片最大尺寸，用于估计数据包容量；目前数据包的限定为400K
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int GetMaxSize();
        
        /// <summary>
        /// 
        ///对卡片进行验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SignMyself();
        
        /// <summary>
        ///     
        ///另外存储 印章数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int SaveFormat);
        
        /// <summary>
        ///     
        ///从二进制或者文本数据中获取印章，装载进来
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void LoadFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData);
        
        /// <summary>
        ///     
        ///这个方法最好在你设置好印章的各个属性后使用，因为在CopyFrom拷贝了印章的图象数据，但为了应付不太一样的印章，最好重新调整一下，如调整一下大小之类
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void CopyFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCStandardDataLib.IStandardDataObject pCopy);
        
        /// <summary>
        /// 
        ///签名动作
        /// </summary>
        /// <param name="SealRatherThanSign">是盖章还是手写签名(可选,缺省为0)</param>
        /// <param name="DialogCaption">对话框的标题(可选)</param>
        /// <param name="Memory">记录的操作内容(可选)</param>
        /// <param name="OprDesc">操作内容描述，仅作为是否与SAP打交道的配置开关(可选)</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        bool SignSeal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool SealRatherThanSign, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogCaption, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Memory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OprDesc);
        
        /// <summary>
        /// Shows the verify.
        /// </summary>
        /// <param name="DialogCaption">The dialog caption.</param>
        /// <param name="DocTitle">The doc title.</param>
        /// <param name="VerifyOnline">if set to <c>true</c> [verify online].</param>
        /// <param name="ServerIP">The server IP.</param>
        /// <param name="ErrorInfo">The error info.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        int ShowVerify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogCaption, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DocTitle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool VerifyOnline, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerIP, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ErrorInfo);
        
        /// <summary>
        /// 
        ///显示自己
        /// </summary>
        /// <param name="DialogCaption">对话框标题</param>
        ///<param name="Reserved">兼容参数</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void ShowMyself([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogCaption, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int Reserved);
        
        /// <summary>
        /// 
        ///用系统缺省的印章自动签名
        /// </summary>
        /// <param name="Memory">记录的操作内容</param>
        ///<param name="OprDesc">操作内容描述，仅作为是否与SAP打交道的配置开关(可选)</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void AutoSeal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Memory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OprDesc);
        
        /// <summary>
        /// 
        ///重新进行签名动作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void Resign([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ToSignMsg);
        
        /// <summary>
        /// 
        ///进行在线验证的时候不等待验证的结果
        /// </summary>
        /// <param name="VerifyOnline">是否进行在线验证，参见VerifySig</param>
        /// <param name="ServerIP">印章在线状态校验服务器的IP地址，参见VerifySig</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        void AsyncVerify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool VerifyOnline, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerIP);
        
        /// <summary>
        ///     
        ///加入一个事件监视器
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        void AddEventMonitor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCStandardDataLib.ISDOMonitor OneMonitor);
        
        /// <summary>
        ///     
        ///注册监视器
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        void RegisterMonitor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DllPath);
        
        /// <summary>
        /// 
        ///从SDO内释放出监视器
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        void UnregisterMonitor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgID);
    }
    
    /// <summary>
    /// IStandardDataObjectEvents 接口
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("31ECAF7D-F502-4CC5-BD20-6331951DEF4C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _IStandardDataObjectEvents {
        
        /// <summary>
        /// 
        ///属性(文件头)已经发生了变化，需要刷新属性显示
        /// </summary>
        /// <param name="AttributeType">已经发生变化的属性</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnAttributeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int AttributeType);
        
        /// <summary>
        /// 
        ///用户盖章之前应立即调用此事件，以便
        ///1.如与SAP系统集成，初始化相应的与SAP交互的数据
        ///2.印章使用者录入合同相关的信息等(如XX对XX欧元，XX吨货，装货日期XX)
        /// </summary>
        /// <param name="SealObject">印章</param>
        /// <param name="Description">操作内容描述的缺省值，在此可以改变</param>
        /// <param name="Canceled">设置是否放弃盖章动作</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10000)]
        void OnBeforeSeal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SealObject, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
        
        /// <summary>
        /// 
        ///用户手写签名之前应立即调用此事件，以便
        ///1.如与SAP系统集成，初始化相应的与SAP交互的数据
        ///2.印章使用者录入合同相关的信息等(如XX对XX欧元，XX吨货，装货日期XX)
        /// </summary>
        /// <param name="SignObject">签名</param>
        /// <param name="Description">操作内容描述的缺省值，在此可以改变</param>
        /// <param name="Canceled">设置是否放弃盖章动作</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10001)]
        void OnBeforeSign([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCSealDataTypeLib.CTempSign SignObject, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
        
        /// <summary>
        /// 
        ///当手写一个笔迹后，交给签名部分的方法的调用
        /// </summary>
        /// <param name="DrawnImage">手写签名的笔迹</param>
        /// <param name="Canceled">放弃手写笔迹的动作</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        void OnHandDrawn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CommonHandSignLib.IPictureTransform DrawnImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
        
        /// <summary>
        /// 
        ///执行到盖章过程中可能会提示选择具体印章的时候调用
        /// </summary>
        /// <param name="Seals">当前合适使用的印章集合</param>
        /// <param name="SelectedIndex">缺省值为0，是当前选择的印章索引</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        void OnSelectSeal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Seals, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] ref int SelectedIndex);
        
        /// <summary>
        /// 
        ///执行到盖章过程中可能会提示选择具体返回结果的呈现方式时调用
        /// </summary>
        /// <param name="HandSignWays">当前合适提供的呈现方式集合</param>
        /// <param name="SelectedIndex">缺省值为0，是当前选择的呈现方式索引</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        void OnSelectHandSign([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object HandSignWays, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] ref int SelectedIndex);
        
        /// <summary>
        /// 
        ///一旦选择了印章，相应的数据出来之后，调用此方法
        /// </summary>
        /// <param name="SelectedSeal">选中的印章</param>
        /// <param name="Canceled">放弃盖章动作</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        void OnSealSelected([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SelectedSeal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
        
        /// <summary>
        /// 
        ///OnGetLogInfo
        /// </summary>
        /// <param name="Memory">记录的操作</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        void OnGetLogInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Memory);
        
        /// <summary>
        /// 
        ///OnGetSignTime
        /// </summary>
        /// <param name="SignTime">盖章或签名的当前时间</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10007)]
        void OnGetSignTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.DateTime SignTime);
        
        /// <summary>
        /// 
        ///OnVerifyResult
        /// </summary>
        /// <param name="ResultStatus">返回值的意义如下:    0 印章检验合法
        /// 1 网络连接不成功（缺少相关的验证服务器）
        /// 2 校验过程有错／印章数据被篡改
        /// -2 印章在线状态不匹配
        /// -1 印章已失效
        /// 3 有新版印章，旧版本不能进行验证</param>
        /// <param name="Description">验证结果描述</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10008)]
        void OnVerifyResult([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int ResultStatus, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
    }
    
    /// <summary>
    /// IStandardDataObjectEvents_OnAttributeChangedEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnAttributeChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int AttributeType);
    
    /// <summary>
    /// IStandardDataObjectEvents_OnHandDrawnEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnHandDrawnEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CommonHandSignLib.IPictureTransform DrawnImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
    
    /// <summary>
    /// IStandardDataObjectEvents_OnSelectSealEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnSelectSealEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Seals, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] ref int SelectedIndex);
    
    /// <summary>
    /// IStandardDataObjectEvents_OnSelectHandSignEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnSelectHandSignEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object HandSignWays, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] ref int SelectedIndex);
    
    /// <summary>
    /// IStandardDataObjectEvents_OnSealSelectedEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnSealSelectedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SelectedSeal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Canceled);
    
    /// <summary>
    /// IStandardDataObjectEvents_OnGetSignTimeEventHandler 委托声明
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IStandardDataObjectEvents_OnGetSignTimeEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.DateTime SignTime);
}
