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
    }
}
