/*
 * Defines a fixed catalogue of error codes for the signing library. Each entry is a static
 * ErrorInfo that pairs a negative number with a Chinese message. The numbers fall into bands by
 * area: files (-1 to -11), configuration (-21), signing server (-22 to -29), seals (-41 to -53),
 * signing devices (-61 to -78), PDF signing (-81 to -85), signature checks (-101, -102),
 * miscellaneous (-121 to -124), certificates (-141 to -143) and general failures (-161 to -173).
 * Every number in the list is distinct, so a number identifies exactly one entry.
 */
namespace SignAPI
{
    /// <summary>
    /// Pairs an error number with a message. The static fields are the predefined entries, and the
    /// public constructor lets other pairs be built outside this list. Equals is not overridden, so
    /// two instances with the same number compare unequal unless they are the same object.
    /// </summary>
    internal class ErrorInfo
    {

        #region 错误号定义

        ///////文件

        public static ErrorInfo FILE_NOT_FOUND
            = new ErrorInfo(-1, "文件不存在");
        /// <summary>
        /// The file band runs without gaps from -1 to -11, and -12 to -20 are unused. A new
        /// file-related code can take -12 without clashing with the configuration code -21.
        /// </summary>
        public static ErrorInfo OPEN_FAILD
            = new ErrorInfo(-2, "打开文件失败");
        public static ErrorInfo HAS_NOT_OPEN
            = new ErrorInfo(-3, "还没有打开Pdf文件");
        /// <summary>
        /// -4 is for a document opened from a Base64 string, which has no file to save back to
        /// directly.
        /// </summary>
        public static ErrorInfo CANNT_SAVE
            = new ErrorInfo(-4, "从Base64字符串打开，无法直接保存");
        public static ErrorInfo CREATE_FILE_ERROR
            = new ErrorInfo(-5, "创建文件失败");
        public static ErrorInfo DOCUMENT_PROTECTED 
            = new ErrorInfo(-6, "文档受保护");
        public static ErrorInfo RENDER_PDF_ERROR 
            = new ErrorInfo(-7, "渲染PDF失败");
        public static ErrorInfo PDF_NOT_WELL_FORMED
            = new ErrorInfo(-8, "文档格式错误");
        public static ErrorInfo PDF_PAGE_INDEX_NOT_FOUND
            = new ErrorInfo(-9, "指定的Pdf页码不存在");
        // -- 网络Pdf下载使用-- //
        public static ErrorInfo PDF_INDATA_ERROE
            = new ErrorInfo(-10, "输入的pdf文件不能为空");
        /// <summary>
        /// -10 and -11 are input checks for downloading a PDF over the network. -10 is for an empty
        /// input PDF and -11 is for an empty target file name.
        /// </summary>
        public static ErrorInfo PDF_INDATA_DOWNFILE_ERROE
            = new ErrorInfo(-11, "输入的网络pdf下载的目标文件名不能为空");

        /////配置文件
        public static ErrorInfo READ_CONFIGURE_ERROR
            = new ErrorInfo(-21, "读取配置文件失败");

        /////签章服务器
        // 登录/退出签章服务器
        public static ErrorInfo LOGIN_SERVER_ERROR
            = new ErrorInfo(-22, "登录签章管理系统失败");
        /// <summary>
        /// The server band begins at -22, directly after -21, so the configuration band holds only
        /// that one code.
        /// </summary>
        public static ErrorInfo LOGOUT_SERVER_ERROR
            = new ErrorInfo(-23, "退出签章管理系统失败");
        // 连接服务器
        public static ErrorInfo CONNECT_TO_SERVER_ERROR
            = new ErrorInfo(-24, "连接服务器失败");
        public static ErrorInfo CREATE_URL_ERROR
            = new ErrorInfo(-25, "创建连接失败");
        public static ErrorInfo GET_RESPONSE_ERROR
            = new ErrorInfo(-26, "获取服务器响应失败");
        public static ErrorInfo GET_RANDOM_ERROR
            = new ErrorInfo(-27, "获取随机数失败");
        public static ErrorInfo GET_SERVER_DATE_ERROR
            = new ErrorInfo(-28, "获取服务器时间");
        public static ErrorInfo SEND_LOG_ERROR
            = new ErrorInfo(-29, "发送日志失败");

        /////印章
        public static ErrorInfo GET_SEALINFO_ERROR
            = new ErrorInfo(-41, "获取印章信息失败");
        /// <summary>
        /// Seal errors run from -41 to -53 with no gaps. They cover fetching seal data, its
        /// certificate and rights, and checking the seal's structure, signature and expiry.
        /// </summary>
        public static ErrorInfo GET_SEALID_ERROR
            = new ErrorInfo(-42, "获取印章ID失败");
        public static ErrorInfo GET_SEALIMAGE_ERROR
            = new ErrorInfo(-43, "获取印章图片失败");
        public static ErrorInfo SEAL_CERT_NOT_EXSIST
            = new ErrorInfo(-44, "印章对应的证书不存在");
        public static ErrorInfo SEAL_NOT_EXSIST
            = new ErrorInfo(-45, "指定的印章不存在");
        public static ErrorInfo CERT_NOT_MATCH_CARD
            = new ErrorInfo(-46, "印章证书与设备不匹配");
        public static ErrorInfo GET_SEAL_RIGHT_ERR
            = new ErrorInfo(-47, "获取印章授权失败");
        public static ErrorInfo SEAL_SIGNATURE_INVALID
            = new ErrorInfo(-48, "印章签名无效");
        public static ErrorInfo SEAL_EXPIRE
            = new ErrorInfo(-49, "印章过期");
        public static ErrorInfo INVALID_ALGORITHM
            = new ErrorInfo(-50, "无效的算法标识");
        public static ErrorInfo SEAL_HAS_NO_USE_RIGHT
            = new ErrorInfo(-51, "印章不存在或无授权");
        public static ErrorInfo INVALID_SEAL
            = new ErrorInfo(-52, "印章结构错误");
        public static ErrorInfo VERIFY_SEAL_ERROR
            = new ErrorInfo(-53, "验证印章失败");

        /////签名卡
        // 设备操作
        public static ErrorInfo OPEN_DEVICE_ERROR
            = new ErrorInfo(-61, "打开设备失败");
        /// <summary>
        /// The device band (-61 to -78) has two parts. -61 to -71 cover opening, closing and
        /// logging in to the card, and -72 onward covers key devices, applications, containers and
        /// files.
        /// </summary>
        public static ErrorInfo CLOSE_DEVICE_ERROR
            = new ErrorInfo(-62, "关闭设备失败");
        public static ErrorInfo DEVICE_IS_OPENED
            = new ErrorInfo(-63, "设备已经打开");
        public static ErrorInfo DEVICE_IS_CLOSED
            = new ErrorInfo(-64, "设备已经关闭 ");

        // 口令操作
        public static ErrorInfo LOGIN_DEVICE_ERROR
            = new ErrorInfo(-65, "登录设备失败");
        public static ErrorInfo LOGOUT_DEVICE_ERROR
            = new ErrorInfo(-66, "退出设备失败");


        public static ErrorInfo DEVICE_HAS_LOGIN
            = new ErrorInfo(-67, "设备已登录");
        public static ErrorInfo DEVICE_NEED_LOGIN
            = new ErrorInfo(-68, "设备还没有登录");
        public static ErrorInfo ICCARD_INNER_ERROR
            = new ErrorInfo(-69, "设备内部错误");

        public static ErrorInfo GET_CARDID_ERROR 
            = new ErrorInfo(-70, "获取智能卡ID失败");

        public static ErrorInfo GET_CERTNO_ERROR 
            = new ErrorInfo(-71, "获取智能卡证书号失败");
        ////////基于SKF新加///////
        
        public static ErrorInfo PASSWORD_ERROR
            = new ErrorInfo(-72, "口令错误");
        /// <summary>
        /// -73 to -76 mirror the key lookup levels in turn: device, application, container, then
        /// file.
        /// </summary>
        public static ErrorInfo NO_FIND_DEVICE
            = new ErrorInfo(-73, "没有找到密码设备");
        public static ErrorInfo NO_FIND_APPLICATION
            = new ErrorInfo(-74, "UKey中没有找到相关应用");
        public static ErrorInfo NO_FIND_CONTAINER
            = new ErrorInfo(-75, "UKey中没有找到相关容器");
        public static ErrorInfo NO_FIND_FILE
            = new ErrorInfo(-76, "UKey中没有找到相关的文件");
        public static ErrorInfo DEVICE_ABORT
           = new ErrorInfo(-77, "设备异常中断");
        public static ErrorInfo NO_INITDEVICE
           = new ErrorInfo(-78, "没有初始化设备");

        /////PDF
        public static ErrorInfo GET_CERTIFICATE_ERROR
            = new ErrorInfo(-81, "获取证书失败");
        public static ErrorInfo SIGN_ERROR
            = new ErrorInfo(-82, "签名失败");
        public static ErrorInfo OUT_OF_PAGE
            = new ErrorInfo(-83, "签章超出页面范围");
        public static ErrorInfo SIGN_NUM_ERROR
            = new ErrorInfo(-84, "签章数量不匹配");
        public static ErrorInfo REMOVE_SIGN_ERROR
            = new ErrorInfo(-85, "删除签名失败");

        /////文件验证相关错误
        public static ErrorInfo NO_SIGNATURE
            = new ErrorInfo(-101, "未找到签章信息");
        /// <summary>
        /// -101 and -102 come from examining signatures already in a document, not from creating
        /// one.
        /// </summary>
        public static ErrorInfo INVALID
            = new ErrorInfo(-102, "签章无效");

        /////其它
        public static ErrorInfo NOT_THE_LAST_ONE
            = new ErrorInfo(-121, "请先撤销最后一个签章");
        public static ErrorInfo AUTHENTICATION_FAILED
            = new ErrorInfo(-122, "身份认证失败");
        public static ErrorInfo REMOVE_SEALINFO_ERROR
            = new ErrorInfo(-123, "删除签章信息失败");
        /// <summary>
        /// -124 asks for the same IC card or USB key that was used when the seal was applied.
        /// </summary>
        public static ErrorInfo NEED_ORIGINAL_SEAL_ERROR
            = new ErrorInfo(-124, "请插入盖章时使用的IC卡或USB Key");

        public static ErrorInfo NO_FIND_SIGNCERT
            = new ErrorInfo(-141, "没有找到签名证书");
        public static ErrorInfo NO_FIND_ENCRYCERT
            = new ErrorInfo(-142, "没有找到加密证书");
        public static ErrorInfo PARSE_CERT_ERROR
            = new ErrorInfo(-143, "解析证书失败");

        
        /// <summary>
        /// The band from -161 holds general failures that are not tied to one area: indexes,
        /// memory, parameters, providers, annotations, watermarks, images and printing.
        /// </summary>
        public static ErrorInfo INDEX_OUT_OF_BOUNDS
            = new ErrorInfo(-161, "索引越界");

        public static ErrorInfo MEMERY_ERROR
            = new ErrorInfo(-162, "内存操作失败");
        public static ErrorInfo INPUTPARAM_ERROR
            = new ErrorInfo(-163, "输入参数错误");
        public static ErrorInfo INIT_PROVIDER_ERROR
            = new ErrorInfo(-164, "初始化供应商失败");
        public static ErrorInfo NONSUPPORT_ALGORITHM
            = new ErrorInfo(-165, "不支持的算法");

        public static ErrorInfo ANNOTATION_ERROR
            = new ErrorInfo(-166, "添加注释错误");
        public static ErrorInfo REMOVE_ANNOTATION_ERROR
            = new ErrorInfo(-167, "删除注释错误");
        public static ErrorInfo WATERMARDPIC_ERROR
            = new ErrorInfo(-168, "输入的水印图片数据错误");
        public static ErrorInfo GETANNOTATION_ERROR
            = new ErrorInfo(-169, "获取注释失败");

        public static ErrorInfo OPEN_PICFAILD
            = new ErrorInfo(-170, "打开图片文件失败!");
        public static ErrorInfo PRINT_ERROR
            = new ErrorInfo(-171, "打印文档失败!");
        /// <summary>
        /// The text of -172 is the same string that ExportSeal.GetLastErr returns when reading the
        /// stored error itself throws.
        /// </summary>
        public static ErrorInfo AMBIGUOUS_ERROR 
            = new ErrorInfo(-172, "不明确错误！");

        /// <summary>
        /// -173 covers both a failed PIN check and a locked key, so the number alone cannot tell
        /// the two apart.
        /// </summary>
        public static ErrorInfo VERIFYPIN_ERROR
            = new ErrorInfo(-173, "校验PIN失败或者当前key被锁定！");

        #endregion

        /// <summary>
        /// Only the constructor sets these fields initially, and there is no parameterless
        /// constructor. Every instance therefore starts with an explicit number and message.
        /// </summary>
        private int errorNo;
        private string errorMsg;

        /// <summary>
        /// Stores both values as given, with no check on sign, range or a null message. Every
        /// catalogue entry above passes a negative number.
        /// </summary>
        public ErrorInfo(int errorNo, string errorMsg)
        {
            this.errorNo = errorNo;
            this.errorMsg = errorMsg;
        }

        /// <summary>
        /// Read-write. Assigning through this property on one of the static entries changes the
        /// value seen by every piece of code that reads that entry.
        /// </summary>
        public int ErrorNo
        {
            get
            {
                return errorNo;
            }
            set
            {
                errorNo = value;
            }
        }

        /// <summary>
        /// Read-write like ErrorNo. The two values are independent, so setting one never updates
        /// the other.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
            set
            {
                errorMsg = value;
            }
        }

    }
}
