/*
 * Plain data holder for one image-recognition result. Every member is an auto-implemented string
 * property with no logic, conversion or validation, so any field left unfilled stays null. Values
 * such as start_time, registered_capital or account are kept as raw text, not parsed into dates or
 * numbers.
 */
namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 图像识别结果
    /// </summary>
    public class OcrResultInfo
    {
        public string business_scope { get; set; }
        public string start_time { get; set; }
        public string registration_authority { get; set; }
        public string address { get; set; }
        public string uniformCreditCode { get; set; }
        public string name { get; set; }
        public string company { get; set; }
        public string economic_type { get; set; }
        public string registered_capital { get; set; }
        public string validity_time { get; set; }
        public string enterprise_qualification { get; set; }
        public string certificate_number { get; set; }
        public string issuedate { get; set; }
        public string license_id { get; set; }
        public string limits { get; set; }
        public string sex { get; set; }
        public string birth { get; set; }
        public string major { get; set; }
        public string education { get; set; }
        /// <summary>
        /// ID and id_card are separate properties; nothing here links or copies one into the other.
        /// </summary>
        public string ID { get; set; }
        public string registrationno { get; set; }
        public string specialty { get; set; }
        public string validate { get; set; }
        public string certificate { get; set; }
        public string number { get; set; }
        public string certno { get; set; }
        public string id_card { get; set; }
        public string b_credentials { get; set; }
        public string bank { get; set; }
        public string account { get; set; }
        /// <summary>
        /// danweiname and eduSpecialty sit alongside specialty and major with no shared storage, so
        /// each must be set on its own.
        /// </summary>
        public string danweiname { get; set; }
        public string eduSpecialty { get; set; }
    }
}
