using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.utils;

namespace SelveMex.selvemex.service
{
    /// <summary>
    /// Client of the mobile-certificate (mcert) server: QR codes for login and signing, the
    /// user's certificate and seal, the signing result. Every call posts JSON to the server
    /// address given by the host and returns the reply; replies carry their data under "custom".
    /// </summary>
    public class MCertService
    {
        protected readonly string serverUrl;

        public MCertService(string serverUrl)
        {
            this.serverUrl = serverUrl;
        }

        protected string post(string path, object body)
        {
            return new RESTHelper
            {
                EndPoint = serverUrl.TrimEnd('/') + path,
                Method = HttpVerb.POST,
                PostData = body as string ?? JsonConvert.SerializeObject(body)
            }.MakeRequest();
        }

        public string creatQR(QRInfo info)
        {
            return post("/createQR", info);
        }

        public string queryQRresult(string qrcodeid)
        {
            return post("/queryQRresult", new { qrcodeid });
        }

        public string getSealImgByDognum(string request)
        {
            return post("/getSealImg", request);
        }

        public string queryCert(string userid)
        {
            return post("/queryCert", new { userid });
        }

        /// <summary>
        /// QR code the user scans to sign the digests: one signature object per digest.
        /// </summary>
        public string creatSignQR(List<SignService.DegistNode> degists, string userid)
        {
            return post("/createSignQR", new
            {
                userid,
                signatureobjects = degists.Select(d => new QRInfo.SignatureObject { oid = d.oid, org = d.degist }).ToList()
            });
        }

        /// <summary>
        /// Status 1 once the user has signed, with the signed objects.
        /// </summary>
        public SignResult querySignQRResult(string qrcodeid)
        {
            JObject custom = (JObject)JObject.Parse(post("/querySignQRResult", new { qrcodeid }))["custom"];
            if (custom == null)
                return new SignResult(0, null);
            return new SignResult((int?)custom["status"] ?? 0, custom["signatureobjects"]?.ToObject<List<QRInfo.SignatureObject>>());
        }
    }
}
