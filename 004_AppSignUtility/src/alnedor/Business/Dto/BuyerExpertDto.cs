// Written from the callers (App_SignUtility FormMain, OcxTrustSignPDFBuyer/Expert): the request
// Dtos of the Buyer (潜在供应商) and Expert (专家) editions. They ask the same service paths as the common edition
// (HttpSvcUrl); the QR-code Dtos extend the common ones with the tool code.
namespace alnedor.Business.Dto
{
    public class BuyerSignQRCodeDto : SignQRCodeDto
    {
        public string toolCode;
    }

    public class ExpertSignQRCodeDto : SignQRCodeDto
    {
        public string toolCode;
    }

    public class BuyerRemoveSignQRCodeDto : RemoveSignQRCodeDto
    {
        public string toolCode;
        public string signCertSn;
    }

    public class ExpertRemoveSignQRCodeDto : RemoveSignQRCodeDto
    {
        public string toolCode;
        public string signCertSn;
    }

    public class BuyerSignImageListDto : HttpBaseModelDto
    {
        public string accessToken;
        public string loginUserType;
        public string personalTransactionCode;
        public string platformCode;
        public string unifiedTransactionCode;
        public string toolCode;

        public string url => HttpSvcUrl.GetSealImageListInfo;
    }

    public class ExpertSignImageListDto : HttpBaseModelDto
    {
        public string algorithmType;
        public string expertId;
        public string loginUserType;
        public string isSealTimestamp;

        public string url => HttpSvcUrl.GetSealImageListInfo;
    }

    public class BuyerSetSignHashDto : HttpBaseModelDto
    {
        public string accessToken;
        public string hashCodeList;
        public string personalTransactionCode;
        public string pId;
        public string platformCode;
        public string sealId;
        public string signContinued;
        public string toolCode;
        public string unifiedTransactionCode;
        public string userType;
        public string loginUserType;

        public string url => HttpSvcUrl.SetSignHashListToAppService;
    }

    public class ExpertSetSignHashDto : HttpBaseModelDto
    {
        public string hashCodeList;
        public string pId;
        public string platformCode;
        public string sealId;
        public string signContinued;
        public string toolCode;
        public string expertId;
        public string algorithmType;
        public string userType;

        public string url => HttpSvcUrl.SetSignHashListToAppService;
    }

    public class BuyerSignValueDto : HttpBaseModelDto
    {
        public string tid;

        public string url => HttpSvcUrl.GetSignValue;
    }

    public class ExpertSignValueDto : HttpBaseModelDto
    {
        public string tid;

        public string url => HttpSvcUrl.GetSignValue;
    }

    public class BuyerExitSignStatusDto : HttpBaseModelDto
    {
        public string PId;

        public string url => HttpSvcUrl.GetIsExitSignCntn;
    }

    public class ExpertExitSignStatusDto : HttpBaseModelDto
    {
        public string PId;

        public string url => HttpSvcUrl.GetIsExitSignCntn;
    }

    public class BuyerSetExitSignStatusDto : HttpBaseModelDto
    {
        public string accessToken;
        public string PId;
        public string tid;

        public string url => HttpSvcUrl.SetExitSignCntn;
    }

    public class ExpertSetExitSignStatusDto : HttpBaseModelDto
    {
        public string PId;
        public string tid;

        public string url => HttpSvcUrl.SetExitSignCntn;
    }
}
