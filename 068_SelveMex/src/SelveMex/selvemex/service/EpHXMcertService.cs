using System.Configuration;

namespace SelveMex.selvemex.service
{
    /// <summary>
    /// The mobile-certificate server of the HX certificate app, at the appSettings address
    /// "hxmcert.url": each call posts its request JSON to the path of the same name.
    /// </summary>
    public class EpHXMcertService : MCertService
    {
        public EpHXMcertService() : base(ConfigurationManager.AppSettings["hxmcert.url"] ?? "")
        {
        }

        public string creatQR(object request) => post("/createQR", request.ToString());
        public string queryQRresult(object request) => post("/queryQRresult", request.ToString());
        public string setUserInfo(object request) => post("/setUserInfo", request.ToString());
        public string setCertType(object request) => post("/setCertType", request.ToString());
        public string initLocalSvr(object request) => post("/initLocalSvr", request.ToString());
        public string encryptData(object request) => post("/encryptData", request.ToString());
        public string verifySigned(object request) => post("/verifySigned", request.ToString());
    }
}
