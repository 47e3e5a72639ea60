/*
 * Groups formula-item fields, a structure record and its attribute rows as plain data with no
 * behaviour. FormualItemData exposes public fields, while StructureData and attrData wrap private
 * fields in properties. A StructureData reaches its rows only through a list reference, and that
 * list stays null until assigned.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 评标原子公式数据
    /// </summary>
    public class CPCalculateInfo
    {
        /// <summary>
        /// CPCalculateInfo has no members beyond this constructor, so its instances carry no data.
        /// </summary>
        public CPCalculateInfo() { }
    }

    /// <summary>
    /// 评标原子公式数据
    /// </summary>
    public class FormualItemData
    {
        /// <summary>
        /// 评审因素编码
        /// </summary>
        public string assessItemCode;
        /// <summary>
        /// 原子公式编码
        /// </summary>
        public string atomformulacode;
        /// <summary>
        /// 原子公式类型
        /// </summary>
        public string atomformulacalctype;
        /// <summary>
        /// 计算方式
        /// </summary>
        public string ZhengType;
        /// <summary>
        /// 扫描件属性英文表达(单一)
        /// </summary>
        public string scannedattr;
        /// <summary>
        /// 扫描件属性来源名称(单一)
        /// </summary>
        public string scannedattrdesc;
        /// <summary>
        ///  电子标书属性内部编码(单一)
        /// </summary>
        public string tenderattr;
    }

    /// <summary>
    /// 评审数据结构
    /// </summary>
    public class StructureData
    {
        private string attachGuid_;
        private string subjectDataGuid_;
        private string subjectCode_;
        private string subjectType_;
        private string subjectName_;
        private string operateUserGuid_;
        /// <summary>
        /// templateNum is a string, so any numbering it carries compares as text unless a caller
        /// parses it.
        /// </summary>
        private string templateNum_;

        /// <summary>
        /// attrData is a public field rather than a property like the rest, and it is null until
        /// assigned. In type positions the name means the attrData class; in expressions inside
        /// StructureData it means this field.
        /// </summary>
        public List<attrData> attrData;

        public string attachGuid {
            get { return attachGuid_; }
            set { attachGuid_ = value; }
        }
        public string subjectDataGuid {
            get { return subjectDataGuid_; }
            set { subjectDataGuid_ = value; }
        }
        public string subjectCode {
            get { return subjectCode_; }
            set { subjectCode_ = value; }
        }
        public string subjectType {
            get { return subjectType_; }
            set { subjectType_ = value; }
        }
        public string subjectName {
            get { return subjectName_; }
            set { subjectName_ = value; }
        }
        public string operateUserGuid {
            get { return operateUserGuid_; }
            set { operateUserGuid_ = value; }
        }
        public string templateNum {
            get { return templateNum_; }
            set { templateNum_ = value; }
        }
    }

    /// <summary>
    /// 评审数据结构-子项
    /// </summary>
    public class attrData
    {
        private string subAttrDataGuid_;
        private string keyname_;
        private string keynamedesc_;
        /// <summary>
        /// markvalue is held as a string; anything numeric in it is left to the caller to parse.
        /// </summary>
        private string markvalue_;

        public string subAttrDataGuid {
            get { return subAttrDataGuid_; }
            set { subAttrDataGuid_ = value; }
        }
        public string keyname {
            get { return keyname_; }
            set { keyname_ = value; }
        }
        public string keynamedesc {
            get { return keynamedesc_; }
            set { keynamedesc_ = value; }
        }
        public string markvalue {
            get { return markvalue_; }
            set { markvalue_ = value; }
        }
    }
}
