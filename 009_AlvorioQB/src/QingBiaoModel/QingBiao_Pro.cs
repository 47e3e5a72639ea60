/*
 * Carries configuration values: several file paths, area, city and related code strings, an XSD
 * check code and returned message, a set of bool switches, and two lists of code strings. The
 * class is partial, and every property here is a direct pass-through to its private field with no
 * validation, defaults or side effects. None of the fields carries an initializer. Reference
 * members read null and bool members read false until something assigns them, so readers must
 * handle those unset values. Values are independent of each other, and no property updates another
 * when set.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 内部配置信息
    /// </summary>
    public partial class QingBiao_Pro
    {
        /// <summary>
        /// 清单文件路径
        /// </summary>
        private string zbqdFilePathField;

        /// <summary>
        /// 造价文件路径（格式类型为“清标”时可能为空）
        /// </summary>
        private string anBiaoFormatPathField;

        /// <summary>
        /// 数据库文件路径
        /// </summary>
        private string dbPathField;

        /// <summary>
        /// ?经济表\\?
        /// </summary>
        private string tbFilePathField;

        /// <summary>
        /// ?技术（文字（图片）报告）
        /// </summary>
        private string techDocFilePathField;

        /// <summary>
        /// 标准清标\\标准青标报告
        /// </summary>
        private string zbFilePathField;

        /// <summary>
        /// 青标报告临时文件
        /// </summary>
        private string pbzbFilePathField;

        /// <summary>
        /// 地区编码
        /// </summary>
        private string areaCodeField;

        /// <summary>
        /// 地区名称
        /// </summary>
        private string areaNameField;

        /// <summary>
        /// XSD校验编码;
        /// </summary>
        private string checkXsdCodeField;

        /// <summary>
        /// 回传XSD返回的消息
        /// </summary>
        private string backXsdMsgField;

        /// <summary>
        /// 预提金地区编码
        /// </summary>
        private string ytjAreaCodeField;

        /// <summary>
        /// 预提金是否显示kzj
        /// </summary>
        private bool ytjShowKzjField;

        /// <summary>
        /// 地市编码
        /// </summary>
        private string cityCodeField;

        /// <summary>
        /// 使用资金类型
        /// </summary>
        private string useMoneyTypeField;

        /// <summary>
        /// 是否控制价文件
        /// </summary>
        private bool isKzjField;

        /// <summary>
        /// 是否高级标
        /// </summary>
        private bool isAdvancedField;

        /// <summary>
        /// 是否允许安标
        /// </summary>
        private bool isAllowAnBiaoField;

        /// <summary>
        /// 是否允许价格检查
        /// </summary>
        private bool isAllowBPHBjField;

        /// <summary>
        /// 清单文件fileType
        /// </summary>
        private string tbqdFileField;

        /// <summary>
        /// 单位名称
        /// </summary>
        private string dwNameField;

        /// <summary>
        /// 是否指南青标
        /// </summary>
        private bool isZnQbField;

        /// <summary>
        /// 是否经规验证 
        /// </summary>
        private bool isEcoCheckField;

        /// <summary>
        /// 是否标前核减 
        /// </summary>
        private bool isZBCjzField;

        /// <summary>
        /// 是否技术检查
        /// </summary>
        private bool isTecCheckField;

        /// <summary>
        /// 初始化是否成功
        /// </summary>
        private bool isInitSuccessField;

        /// <summary>
        /// 是否建筑主管部门
        /// </summary>
        private bool isJzzGsField;

        /// <summary>
        /// 是否是新标书
        /// </summary>
        private bool isNewQbField;

        /// <summary>
        /// 建筑主管部门编码
        /// </summary>
        private List<string> listJzzGsField;

        /// <summary>
        /// 开发商编码
        /// </summary>
        private List<string> listKfGsField;

        /// <summary>
        /// 加载数据源成功
        /// </summary>
        private bool isWashSuccessField;

        /// <summary>
        /// AB类型编码
        /// </summary>
        private string abTypeCodeField;

        /// <summary>
        /// AB类型名称
        /// </summary>
        private string abTypeNameField;

        /// <summary>
        /// 文件地区编码
        /// </summary>
        private string dllAreaCodeField;

        /// <summary>
        /// 是否常州AB分规则
        /// </summary>
        private bool isZJYABRuleField;

        /// <summary>
        /// 是否base64解密
        /// </summary>
        private bool isJMSBase64Field;

        /// <summary>
        /// 是否控制价相关文件
        /// </summary>
        private bool isKzjFileField;

        /// <summary>
        /// 清单文件路径
        /// </summary>
        public string ZBQDFilePath
        {
            get
            {
                // The path comes back exactly as stored. Nothing here checks that the file exists,
                // trims the text or normalizes separators.
                return this.zbqdFilePathField;
            }
            set
            {
                this.zbqdFilePathField = value;
            }
        }

        /// <summary>
        /// 造价文件路径（格式类型为“清标”时可能为空）
        /// </summary>
        public string AnBiaoFormatPath
        {
            get
            {
                // Readers cannot assume a usable value: the getter returns null until a setter
                // runs and keeps any empty string that is assigned, so test before opening a file
                // with it.
                return this.anBiaoFormatPathField;
            }
            set
            {
                this.anBiaoFormatPathField = value;
            }
        }

        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DBPath
        {
            get
            {
                // Returned unchanged. No connection is opened or tested when this path is read or
                // written.
                return this.dbPathField;
            }
            set
            {
                this.dbPathField = value;
            }
        }

        /// <summary>
        /// ?经济表\\?
        /// </summary>
        public string TBFilePath
        {
            get
            {
                return this.tbFilePathField;
            }
            set
            {
                // Overwrites the previous path with no comparison, so assigning the same value
                // again changes nothing.
                this.tbFilePathField = value;
            }
        }

        /// <summary>
        /// ?技术（文字（图片）报告）
        /// </summary>
        public string TechDocFilePath
        {
            get
            {
                // Only the path string is held; reading it neither opens nor loads the document it
                // names.
                return this.techDocFilePathField;
            }
            set
            {
                this.techDocFilePathField = value;
            }
        }

        /// <summary>
        /// 标准清标\\标准青标报告
        /// </summary>
        public string ZBFilePath
        {
            get
            {
                return this.zbFilePathField;
            }
            set
            {
                // Returned exactly as stored, with no existence check on the file.
                this.zbFilePathField = value;
            }
        }

        /// <summary>
        /// 青标报告临时文件
        /// </summary>
        public string PBZBFilePath
        {
            get
            {
                return this.pbzbFilePathField;
            }
            set
            {
                // Only the path string is kept; the property neither creates nor deletes the file
                // it names.
                this.pbzbFilePathField = value;
            }
        }

        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode
        {
            get
            {
                // Kept as a string, so leading zeros and any letters in a code survive as given;
                // no numeric parsing happens.
                return this.areaCodeField;
            }
            set
            {
                this.areaCodeField = value;
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName
        {
            get
            {
                // Kept independently of AreaCode. Setting one never updates the other, so the two
                // can disagree if only one is assigned.
                return this.areaNameField;
            }
            set
            {
                this.areaNameField = value;
            }
        }

        /// <summary>
        /// XSD校验编码;
        /// </summary>
        public string CheckXsdCode
        {
            get
            {
                return this.checkXsdCodeField;
            }
            set
            {
                // Accepted as any string, including null or empty; no lookup against known codes
                // is made when it is set.
                this.checkXsdCodeField = value;
            }
        }

        /// <summary>
        /// 回传XSD返回的消息
        /// </summary>
        public string BackXsdMsg
        {
            get
            {
                return this.backXsdMsgField;
            }
            set
            {
                // Simply overwritten on each assignment, so only the latest message is kept and
                // earlier ones are lost.
                this.backXsdMsgField = value;
            }
        }

        /// <summary>
        /// 预提金地区编码
        /// </summary>
        public string YTJAreaCode
        {
            get
            {
                return this.ytjAreaCodeField;
            }
            set
            {
                // A separate string from AreaCode and CityCode; none of the three is derived from
                // another here.
                this.ytjAreaCodeField = value;
            }
        }

        /// <summary>
        /// 预提金是否显示kzj
        /// </summary>
        public bool YTJShowKzj
        {
            get
            {
                return this.ytjShowKzjField;
            }
            set
            {
                // Reads false until assigned, so leaving it unset has the same effect as setting
                // it to false.
                this.ytjShowKzjField = value;
            }
        }

        /// <summary>
        /// 地市编码
        /// </summary>
        public string CityCode
        {
            get
            {
                return this.cityCodeField;
            }
            set
            {
                // Stored as plain text with no check that it belongs to the area in AreaCode.
                this.cityCodeField = value;
            }
        }

        /// <summary>
        /// 使用资金类型
        /// </summary>
        public string UseMoneyType
        {
            get
            {
                return this.useMoneyTypeField;
            }
            set
            {
                // Kept as free text; no set of allowed values is enforced.
                this.useMoneyTypeField = value;
            }
        }

        /// <summary>
        /// 是否控制价文件
        /// </summary>
        public bool IsKzj
        {
            get
            {
                return this.isKzjField;
            }
            set
            {
                // Independent of IsKzjFile; setting one flag leaves the other unchanged.
                this.isKzjField = value;
            }
        }

        /// <summary>
        /// 是否高级标
        /// </summary>
        public bool IsAdvanced
        {
            get
            {
                return this.isAdvancedField;
            }
            set
            {
                // Reads false until assigned; nothing in this class sets it from other values.
                this.isAdvancedField = value;
            }
        }

        /// <summary>
        /// 是否允许安标
        /// </summary>
        public bool IsAllowAnBiao
        {
            get
            {
                return this.isAllowAnBiaoField;
            }
            set
            {
                // A plain switch with no link to AnBiaoFormatPath; the path may be set while this
                // is false, or the reverse.
                this.isAllowAnBiaoField = value;
            }
        }

        /// <summary>
        /// 是否允许价格检查
        /// </summary>
        public bool IsAllowBPHBj
        {
            get
            {
                return this.isAllowBPHBjField;
            }
            set
            {
                this.isAllowBPHBjField = value;
            }
        }

        /// <summary>
        /// 清单文件fileType
        /// </summary>
        public string TBQDFile
        {
            get
            {
                return this.tbqdFileField;
            }
            set
            {
                // A plain string; any value, including null, is accepted without checking it
                // against ZBQDFilePath.
                this.tbqdFileField = value;
            }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string DWName
        {
            get
            {
                return this.dwNameField;
            }
            set
            {
                // Stored exactly as given, with no trimming.
                this.dwNameField = value;
            }
        }

        /// <summary>
        /// 是否指南青标
        /// </summary>
        public bool IsZnQb
        {
            get
            {
                return this.isZnQbField;
            }
            set
            {
                // Reads false until assigned, the same default as every bool in this class.
                this.isZnQbField = value;
            }
        }

        /// <summary>
        /// 是否经规验证 
        /// </summary>
        public bool IsEcoCheck
        {
            get
            {
                return this.isEcoCheckField;
            }
            set
            {
                this.isEcoCheckField = value;
            }
        }

        /// <summary>
        /// 是否标前核减 
        /// </summary>
        public bool IsZBCjz
        {
            get
            {
                return this.isZBCjzField;
            }
            set
            {
                this.isZBCjzField = value;
            }
        }

        /// <summary>
        /// 是否技术检查
        /// </summary>
        public bool IsTecCheck
        {
            get
            {
                return this.isTecCheckField;
            }
            set
            {
                // Independent of IsEcoCheck and IsZBCjz; each switch is set on its own.
                this.isTecCheckField = value;
            }
        }

        /// <summary>
        /// 初始化是否成功
        /// </summary>
        public bool IsInitSuccess
        {
            get
            {
                return this.isInitSuccessField;
            }
            set
            {
                // Nothing here sets this flag. It reads false until an assignment records the
                // outcome, so a reader cannot tell an unset state from a failed one.
                this.isInitSuccessField = value;
            }
        }

        /// <summary>
        /// 是否建筑主管部门
        /// </summary>
        public bool IsJzzGs
        {
            get
            {
                return this.isJzzGsField;
            }
            set
            {
                // Not derived from listJzzGs. The flag and the list are set separately and may
                // disagree.
                this.isJzzGsField = value;
            }
        }

        /// <summary>
        /// 是否是新标书
        /// </summary>
        public bool IsNewQb
        {
            get
            {
                return this.isNewQbField;
            }
            set
            {
                // Has no tie to the IsNewQb entries in QingBiao_Set.listNewDBCheckInfo; copying
                // between them is left to callers.
                this.isNewQbField = value;
            }
        }

        /// <summary>
        /// 建筑主管部门编码
        /// </summary>
        public List<string> listJzzGs
        {
            get
            {
                return this.listJzzGsField;
            }
            set
            {
                // The field has no initializer, so the getter can return null; callers adding
                // codes must assign a list first. The list is shared by reference, not copied, so
                // changes through the result affect every holder.
                this.listJzzGsField = value;
            }
        }

        /// <summary>
        /// 开发商编码
        /// </summary>
        public List<string> listKfGs
        {
            get
            {
                return this.listKfGsField;
            }
            set
            {
                // Same rules as listJzzGs: possibly null until assigned, and returned by
                // reference.
                this.listKfGsField = value;
            }
        }

        /// <summary>
        /// 加载数据源成功
        /// </summary>
        public bool IsWashSuccess
        {
            get
            {
                return this.isWashSuccessField;
            }
            set
            {
                // Separate from IsInitSuccess; a true value in one says nothing about the other.
                this.isWashSuccessField = value;
            }
        }

        /// <summary>
        /// AB类型编码
        /// </summary>
        public string ABTypeCode
        {
            get
            {
                return this.abTypeCodeField;
            }
            set
            {
                // Not tied to ABTypeName; changing the code leaves the name as it was.
                this.abTypeCodeField = value;
            }
        }

        /// <summary>
        /// AB类型名称
        /// </summary>
        public string ABTypeName
        {
            get
            {
                return this.abTypeNameField;
            }
            set
            {
                this.abTypeNameField = value;
            }
        }

        /// <summary>
        /// 文件地区编码
        /// </summary>
        public string DllAreaCode
        {
            get
            {
                return this.dllAreaCodeField;
            }
            set
            {
                // Another area code beside AreaCode and YTJAreaCode, kept without any link to
                // them.
                this.dllAreaCodeField = value;
            }
        }

        /// <summary>
        /// 是否常州AB分规则
        /// </summary>
        public bool IsZJYABRule
        {
            get
            {
                return this.isZJYABRuleField;
            }
            set
            {
                // Reads false until assigned; no area code value switches it on automatically.
                this.isZJYABRuleField = value;
            }
        }

        /// <summary>
        /// 是否base64解密
        /// </summary>
        public bool IsJMSBase64
        {
            get
            {
                return this.isJMSBase64Field;
            }
            set
            {
                // Only a flag; this class performs no Base64 decoding itself.
                this.isJMSBase64Field = value;
            }
        }

        /// <summary>
        /// 是否控制价相关文件
        /// </summary>
        public bool IsKzjFile
        {
            get
            {
                return this.isKzjFileField;
            }
            set
            {
                // Reads false until assigned and is not derived from IsKzj.
                this.isKzjFileField = value;
            }
        }
    }
}
