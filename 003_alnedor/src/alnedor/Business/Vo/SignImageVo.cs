namespace alnedor.Business.Vo
{
    /// <summary>
    /// Seal image details; it is not read by the scan helper.
    /// </summary>
    public class SignImageVo : HttpBaseModelVo
    {
        public string sealImageType;

        public string sealImage;

        public string sealBelong;

        public string sealUrl;

        public string sealToOrgId;

        public string sealName;

        // Read by App_SignUtility's OcxTrustSignPDF (missing here): 1 企业签章, 2 个人签章, 3 企业签章带个人私钥签名, 4 北京自贸区企业印章.
        public string signTypeValue;
    }
}
