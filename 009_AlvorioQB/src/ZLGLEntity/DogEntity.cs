/*
 * Describes the request and response shapes for three exchanges about a hardware key (加密狗):
 * activation, binding a key, and reading back the key bound to a number. Each response type pairs
 * a ReturnInfo and a BusinessInfo with its own userArea type. Each request type pairs a
 * ValidateData string with a paras object that holds the fields. Every class holds only fields
 * with plain get/set properties and an empty constructor, so nested objects stay null until a
 * caller assigns them. All values, including codes and status flags, are strings.
 */
namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// The three members are independent references. Reading returnInfo.Code on a fresh instance
    /// throws NullReferenceException because returnInfo is still null, so check each member before
    /// reading through it.
    /// </summary>
    public class ActivationReturnInfo
    {
        #region ====方法====

        #region ----构造函数----
        public ActivationReturnInfo()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 响应结果信息
        /// </summary>
        private ReturnInfo _returnInfo;
        /// <summary>
        /// 业务信息响应
        /// </summary>
        private BusinessInfo _businessInfo;
        /// <summary>
        /// 用户地区
        /// </summary>
        private UserArea _userArea;
        #endregion
        #region ===参数属性===
        public ReturnInfo returnInfo
        {
            get
            {
                return _returnInfo;
            }
            set
            {
                _returnInfo = value;
            }
        }
        public BusinessInfo businessInfo
        {
            get
            {
                return _businessInfo;
            }
            set
            {
                _businessInfo = value;
            }
        }
        /// <summary>
        /// Here userArea is a UserArea, which carries only UserGuid. BindDogReturnInfo and
        /// GetBindedDogReturnInfo use different types under the same property name, so code written
        /// against one response's userArea does not compile against another's.
        /// </summary>
        public UserArea userArea
        {
            get
            {
                return _userArea;
            }
            set
            {
                _userArea = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Code and Description have the same names and types as in BusinessInfo, but the two classes
    /// are unrelated types. One cannot be assigned where the other is expected, and each response
    /// keeps the two results in separate members.
    /// </summary>
    public class ReturnInfo
    {
        #region ====方法====

        #region ----构造函数----
        public ReturnInfo()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 请求响应代码
        /// </summary>
        private string _Code;
        /// <summary>
        /// 请求响应消息
        /// </summary>
        private string _Description;
        #endregion
        #region ===参数属性===
        /// <summary>
        /// Nothing checks Code against a set of allowed values, so any string, including null or
        /// empty, can be stored and must be handled by whoever reads it.
        /// </summary>
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Kept as its own class even though its shape matches ReturnInfo, so a response's businessInfo
    /// can be null while returnInfo is set, or the reverse.
    /// </summary>
    public class BusinessInfo
    {
        #region ====方法====

        #region ----构造函数----
        public BusinessInfo()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 请求响应代码
        /// </summary>
        private string _Code;
        /// <summary>
        /// 请求响应消息
        /// </summary>
        private string _Description;
        #endregion
        #region ===参数属性===
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// UserGuid is the only member, so the activation response carries no other user data beyond
    /// that identifier.
    /// </summary>
    public class UserArea
    {
        #region ====方法====

        #region ----构造函数----
        public UserArea()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 识别成功后返回的ukey用户识别码
        /// </summary>
        private string _UserGuid;
        #endregion
        #region ===参数属性===
        public string UserGuid
        {
            get
            {
                return _UserGuid;
            }
            set
            {
                _UserGuid = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// ValidateData and paras are set separately. paras must be assigned a BindDogParas before
    /// DogNum, CompanyName or DevName can be read or set through it, or the access throws
    /// NullReferenceException.
    /// </summary>
    public class BindDogParams
    {
        #region ====方法====

        #region ----构造函数----
        public BindDogParams()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 验证数据,可以写空
        /// </summary>
        private string _ValidateData;
        /// <summary>
        /// 数据包
        /// </summary>
        private BindDogParas _paras;
        #endregion
        #region ===参数属性===
        public string ValidateData
        {
            get
            {
                return _ValidateData;
            }
            set
            {
                _ValidateData = value;
            }
        }
        public BindDogParas paras
        {
            get
            {
                return _paras;
            }
            set
            {
                _paras = value;
            }
        }
        #endregion

    }

    /// <summary>
    /// All three fields are strings with no format check. DogNum has the same name here as in
    /// GetBindedDogParas and GetBindedDogUserArea, so the same number can be copied across those
    /// types unchanged.
    /// </summary>
    public class BindDogParas
    {
        #region ====方法====

        #region ----构造函数----
        public BindDogParas()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 欲绑定加密狗的编号
        /// </summary>
        private string _DogNum;
        /// <summary>
        /// 注册加密锁的公司名称
        /// </summary>
        private string _CompanyName;
        /// <summary>
        /// 开发工具名称
        /// </summary>
        private string _DevName;
        #endregion
        #region ===参数属性===
        public string DogNum
        {
            get
            {
                return _DogNum;
            }
            set
            {
                _DogNum = value;
            }
        }
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }
        public string DevName
        {
            get
            {
                return _DevName;
            }
            set
            {
                _DevName = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// The first two members match ActivationReturnInfo. Only userArea differs, and it is typed
    /// BindDogUserArea, which carries the bind outcome.
    /// </summary>
    public class BindDogReturnInfo
    {
        #region ====方法====

        #region ----构造函数----
        public BindDogReturnInfo()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 响应结果信息
        /// </summary>
        private ReturnInfo _returnInfo;
        /// <summary>
        /// 业务信息响应
        /// </summary>
        private BusinessInfo _businessInfo;
        /// <summary>
        /// 数据返回
        /// </summary>
        private BindDogUserArea _userArea;
        #endregion
        #region ===参数属性===
        public ReturnInfo returnInfo
        {
            get
            {
                return _returnInfo;
            }
            set
            {
                _returnInfo = value;
            }
        }
        public BusinessInfo businessInfo
        {
            get
            {
                return _businessInfo;
            }
            set
            {
                _businessInfo = value;
            }
        }
        public BindDogUserArea userArea
        {
            get
            {
                return _userArea;
            }
            set
            {
                _userArea = value;
            }
        }
        #endregion
    }
    public class BindDogUserArea
    {
        #region ====方法====

        #region ----构造函数----
        public BindDogUserArea()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 绑定结果编号 1：成功，2：失败
        /// </summary>
        private string _rtn;
        /// <summary>
        /// 绑定结果描述
        /// </summary>
        private string _Description;
        #endregion
        #region ===参数属性===
        /// <summary>
        /// rtn is a string, so the documented outcomes are the texts "1" and "2". Comparing it with
        /// an int does not compile, and null or any other text matches neither outcome.
        /// </summary>
        public string rtn
        {
            get
            {
                return _rtn;
            }
            set
            {
                _rtn = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Same layout as BindDogParams, except that paras is a GetBindedDogParas, which carries only
    /// DogNum.
    /// </summary>
    public class GetBindedDogParams
    {
        #region ====方法====

        #region ----构造函数----
        public GetBindedDogParams()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 验证数据,可以写空
        /// </summary>
        private string _ValidateData;
        /// <summary>
        /// 数据包
        /// </summary>
        private GetBindedDogParas _paras;
        #endregion
        #region ===参数属性===
        public string ValidateData
        {
            get
            {
                return _ValidateData;
            }
            set
            {
                _ValidateData = value;
            }
        }
        public GetBindedDogParas paras
        {
            get
            {
                return _paras;
            }
            set
            {
                _paras = value;
            }
        }
        #endregion

    }
    /// <summary>
    /// DogNum is the only field, so this request identifies the key by its number alone.
    /// </summary>
    public class GetBindedDogParas
    {
        #region ====方法====

        #region ----构造函数----
        public GetBindedDogParas()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 指定加密狗(锁)的编号
        /// </summary>
        private string _DogNum;
        #endregion
        #region ===参数属性===
        public string DogNum
        {
            get
            {
                return _DogNum;
            }
            set
            {
                _DogNum = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Here userArea is a GetBindedDogUserArea, which returns the stored key details rather than a
    /// bind outcome.
    /// </summary>
    public class GetBindedDogReturnInfo
    {
        #region ====方法====

        #region ----构造函数----
        public GetBindedDogReturnInfo()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 响应结果信息
        /// </summary>
        private ReturnInfo _returnInfo;
        /// <summary>
        /// 业务信息响应
        /// </summary>
        private BusinessInfo _businessInfo;
        /// <summary>
        /// 数据返回
        /// </summary>
        private GetBindedDogUserArea _userArea;
        #endregion
        #region ===参数属性===
        public ReturnInfo returnInfo
        {
            get
            {
                return _returnInfo;
            }
            set
            {
                _returnInfo = value;
            }
        }
        public BusinessInfo businessInfo
        {
            get
            {
                return _businessInfo;
            }
            set
            {
                _businessInfo = value;
            }
        }
        public GetBindedDogUserArea userArea
        {
            get
            {
                return _userArea;
            }
            set
            {
                _userArea = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Carries the same three values that BindDogParas sends, plus Enable, so a caller can compare
    /// what it reads back against what it bound.
    /// </summary>
    public class GetBindedDogUserArea
    {
        #region ====方法====

        #region ----构造函数----
        public GetBindedDogUserArea()
        {
        }
        #endregion
        #endregion

        #region ===参数定义===
        /// <summary>
        /// 序列化的加密狗(锁)编号
        /// </summary>
        private string _DogNum;
        /// <summary>
        /// 开发工具名称
        /// </summary>
        private string _DevName;
        /// <summary>
        /// 注册加密狗(锁)的公司名称
        /// </summary>
        private string _CompanyName;
        /// <summary>
        /// 加密狗(锁)的使用状态:1:未启用，2:启用
        /// </summary>
        private string _Enable;
        #endregion
        #region ===参数属性===
        public string DogNum
        {
            get
            {
                return _DogNum;
            }
            set
            {
                _DogNum = value;
            }
        }
        public string DevName
        {
            get
            {
                return _DevName;
            }
            set
            {
                _DevName = value;
            }
        }
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }
        /// <summary>
        /// Enable holds "1" or "2" as text, per the field comment. A test such as Enable == "2" is
        /// false for null, so an unset value reads as not enabled under that test.
        /// </summary>
        public string Enable
        {
            get
            {
                return _Enable;
            }
            set
            {
                _Enable = value;
            }
        }
        #endregion
    }
}
