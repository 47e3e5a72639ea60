// Written from its callers (OcxTrustSignPDFBuyer/Expert.LoadUserInfo): turns the common scan
// results into the edition's Vo by copying the fields (JSON round trip).
using Newtonsoft.Json;
using alnedor.Business.Vo;

namespace alnedor.Business
{
    public static class VoConverter
    {
        private static T Convert<T>(object source) where T : class
        {
            return source == null ? null : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        public static BuyerQRCodeVo ConvertQRCodeToBuyer(QRCodeVo qRCodeVo) => Convert<BuyerQRCodeVo>(qRCodeVo);
        public static ExpertQRCodeVo ConvertQRCodeToExpert(QRCodeVo qRCodeVo) => Convert<ExpertQRCodeVo>(qRCodeVo);
        public static BuyerUserInfoVo ConvertUserInfoToBuyer(UserInfoVo userInfoVo) => Convert<BuyerUserInfoVo>(userInfoVo);
        public static ExpertUserInfoVo ConvertUserInfoToExpert(UserInfoVo userInfoVo) => Convert<ExpertUserInfoVo>(userInfoVo);
        // The edition's seal is handed out as a common SignImageVo; the callers keep its sealId in sealToOrgId,
        // which the way back turns into sealId again.
        public static SignImageVo ConvertSignImageFromBuyer(BuyerSignImageVo signImage) => Convert<SignImageVo>(signImage);
        public static SignImageVo ConvertSignImageFromExpert(ExpertSignImageVo signImage) => Convert<SignImageVo>(signImage);

        public static BuyerSignImageVo ConvertSignImageToBuyer(SignImageVo signImage)
        {
            BuyerSignImageVo vo = Convert<BuyerSignImageVo>(signImage);
            if (vo != null) vo.sealId = signImage.sealToOrgId;
            return vo;
        }

        public static ExpertSignImageVo ConvertSignImageToExpert(SignImageVo signImage)
        {
            ExpertSignImageVo vo = Convert<ExpertSignImageVo>(signImage);
            if (vo != null) vo.sealId = signImage.sealToOrgId;
            return vo;
        }
    }
}
