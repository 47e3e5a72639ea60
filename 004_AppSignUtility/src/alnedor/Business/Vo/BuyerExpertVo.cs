// Written from the callers (OcxTrustSignPDFBuyer/Expert): the reply Vos of the Buyer and Expert
// editions; they carry the common fields plus the seal id.
namespace alnedor.Business.Vo
{
    public class BuyerQRCodeVo : QRCodeVo { }

    public class ExpertQRCodeVo : QRCodeVo { }

    public class BuyerUserInfoVo : UserInfoVo { }

    public class ExpertUserInfoVo : UserInfoVo { }

    public class BuyerSignImageVo : SignImageVo
    {
        public string sealId;
    }

    public class ExpertSignImageVo : SignImageVo
    {
        public string sealId;
    }

    public class BuyerSignValueListVo : SignValueListVo { }

    public class ExpertSignValueListVo : SignValueListVo { }

    public class BuyerExitSignStatusVo : ExitSignStatusVo
    {
        public string exitReason;
    }

    public class ExpertExitSignStatusVo : ExitSignStatusVo
    {
        public string exitReason;
    }
}
