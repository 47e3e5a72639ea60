/*
 * Models data for bid evaluation and OCR. CalculateInfo is the root: it carries a section guid, a
 * period value, bid data as string pairs, a list of TenderList sections each with one TenderDate
 * of parameters, and the default AssessItems. HyChooseInfo holds a chosen unit's guid with its OCR
 * data, both as raw objects and as deserialized OcrData. Each OcrData carries an OcrJsonColumnData
 * of recognized fields. All members are settable and start as null.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{

    /// <summary>
    /// 评标参数信息
    /// </summary>
    public class CalculateInfo
    {

        /// <summary>
        /// 标段编码
        /// </summary>
        public string bidSectionGuid { get; set; }

        /// <summary>
        /// 评标方法
        /// </summary>
        public string period { get; set; }

        /// <summary>
        /// 招标文件相关信息
        /// </summary>
        public Dictionary<string, string> bidData { get; set; }

        /// <summary>
        /// 评标标段和评标参数信息
        /// </summary>
        public List<TenderList> tenderList { get; set; }

        /// <summary>
        /// 是否重新获取
        /// </summary>
        public string isRestart { get; set; }

        /// <summary>
        /// 匹配地区评标默认方案
        /// </summary>
        public List<AssessItems> assessItems { get; set; }
    }

    /// <summary>
    /// 评标标段和评标参数信息
    /// </summary>
    public class TenderList
    {

        /// <summary>
        /// 评标标段编码
        /// </summary>
        public string tenderGuid { get; set; }

        /// <summary>
        /// 评标标段名称
        /// </summary>
        public string tenderName { get; set; }

        /// <summary>
        /// 评标参数信息
        /// </summary>
        public TenderDate tenderData { get; set; }

        /// <summary>
        /// 子评标方法评标参数信息
        /// </summary>
        public List<object> subjectData { get; set; }
    }

    /// <summary>
    /// 评标参数信息
    /// </summary>
    public class TenderDate
    {

        /// <summary>
        /// Every parameter, including the price and the bid open time, is a string, so any number
        /// or time must be parsed by the reader.
        /// </summary>
        public string TenderName { get; set; }

        public string TenderPrice { get; set; }

        public string ConstructPeriod { get; set; }

        public string ConstructPeriodAttribute { get; set; }

        public string ConstructionQuality { get; set; }

        public string PMName { get; set; }

        public string BidOpenTime { get; set; }

        /// <summary>
        /// IsSyncHonest is a string, not a bool; its values are whatever text the source supplies.
        /// </summary>
        public string IsSyncHonest { get; set; }
    }

    /// <summary>
    /// 地区匹配方案
    /// </summary>
    public class AssessItems
    {

        /// <summary>
        /// 评标项编码
        /// </summary>
        public string assessItemCode { get; set; }

        /// <summary>
        /// 默认评标方法编码
        /// </summary>
        public string period { get; set; }
    }

    /// <summary>
    /// 选择单位后，需要存储的字段
    /// </summary>
    public class HyChooseInfo
    {
        /// <summary>
        /// 选中的单位的单位guid
        /// </summary>
        public string DanWeiGuid;
        /// <summary>
        /// 报名图片ocrjson
        /// </summary>
        public List<object> OcrjsonData;
        /// <summary>
        /// Ocr反序列化后的数据
        /// </summary>
        public List<OcrData> DeserializedOcrjsonData;
    }

    /// <summary>
    /// One recognized file: its guid, the parsed columns, and a result code and text.
    /// </summary>
    public class OcrData
    {
        /// <summary>
        /// FileGuid is the only storage, and the FileName property reads and writes this same
        /// field, so setting either one changes both: setting FileName to "a1" makes FileGuid "a1".
        /// </summary>
        public string FileGuid;

        /// <summary>The file guid under the name 081's result panel matches attachments by.</summary>
        public string FileName { get { return FileGuid; } set { FileGuid = value; } }

        /// <summary>
        /// Null until set, so a reader must check it before reading fields such as name or company.
        /// </summary>
        public OcrJsonColumnData ColumnData;

        public string ResultCode;

        public string ResultText;

    }

    /// <summary>
    /// A flat record of raw OCR output with lower-case string fields; no member here links it to
    /// OcrData, so converting one into the other is left to the caller.
    /// </summary>
    public class OcrJsonData
    {
        public string result;

        public string fileguid;

        public string ocrredata;

        public string corredata;

        public string filecode;
    }

    /// <summary>
    /// Recognized columns from a document, such as name, address, capital and credit code; dates
    /// and capital stay as text, so a capital value, for example, is not parsed into a number here.
    /// </summary>
    public class OcrJsonColumnData
    {
        private string _start_time;

        public string start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private string _address;

        public string address
        {
            get { return _address; }
            set { _address = value; }
        }
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _registered_capital;

        public string registered_capital
        {
            get { return _registered_capital; }
            set { _registered_capital = value; }
        }
        private string _economic_type;

        public string economic_type
        {
            get { return _economic_type; }
            set { _economic_type = value; }
        }
        private string _validity_time;

        public string validity_time
        {
            get { return _validity_time; }
            set { _validity_time = value; }
        }
        private string _uniformCreditCode;

        public string uniformCreditCode
        {
            get { return _uniformCreditCode; }
            set { _uniformCreditCode = value; }
        }
        private string _company;

        public string company
        {
            get { return _company; }
            set { _company = value; }
        }
    }
}
