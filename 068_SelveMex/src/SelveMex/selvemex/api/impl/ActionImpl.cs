/*
 * Routes BaseReq calls, whose request payload is JSON text, to a two-step PDF signing flow and to
 * QR, seal-image and verification helpers. Pre-signing picks a certificate chain and builds a
 * SignService that yields a digest. It gets QR text from the local OutImplAPI or from MCertService
 * and parks the service in the shared signServiceDic under a key read from that QR text. DoSign
 * must later receive QR JSON giving the same key; it fetches the signed value, finishes the
 * signature and removes the entry. Batch flows key entries by service ID and finish them from a
 * returned list.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.service;
using SelveMex.selvemex.utils;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.asn1.check;
using SelveMex.selvemex.bean.cert;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.bean.mcertresp;

namespace SelveMex.selvemex.api.impl
{
    /// <summary>
    /// The injected OutImplAPI and MCertService do the work. State that must survive from pre-sign
    /// to sign lives in the static signServiceDic, so a different ActionImpl instance can finish a
    /// session that another one started.
    /// </summary>
    public class ActionImpl
    {
        private OutImplAPI outApi;
        private MCertService mcertservice;
        /// <summary>
        /// Static, so pending sign sessions outlive any one ActionImpl instance and are shared
        /// across threads under a lock on the dictionary; entries stay until a matching sign completes and removes
        /// them.
        /// </summary>
        private static Dictionary<string, Object> signServiceDic = new Dictionary<string, object>();
        private EpQzLog orginalLog;
        public ActionImpl(OutImplAPI outApi,MCertService mcertservice)
        { 
            this.outApi = outApi;
            this.mcertservice = mcertservice;
        }
        public string createQR(BaseReq basereq)
        {
            return mcertservice.creatQR(JsonConvert.DeserializeObject<QRInfo>(basereq.request.ToString()));
        }

        public string queryQRresult(BaseReq basereq)
        {
            return mcertservice.queryQRresult(basereq.request.ToString());
        }
        /**
         * 获取印章
         * */
        public string getSealImg(BaseReq basereq)
        {
            GetSealImgReq sealreq = JsonConvert.DeserializeObject<GetSealImgReq>(basereq.request.ToString());
            string dognum = sealreq.dognum;
            string image = outApi.getSealImg(dognum);
            // The local OutImplAPI lookup by dognum comes first. A null or empty image falls back
            // to MCertService, which receives the request object serialized back to JSON rather
            // than its ToString text.
            if (string.IsNullOrEmpty(image))
            {
                return mcertservice.getSealImgByDognum(JsonConvert.SerializeObject(basereq.request));
            }
            else
            {
                // A non-empty local image is returned between two resolved strings, and
                // MCertService is not called.
                return ResourceStrings.StringResolver.k0QWd4ooLRG(210738) + image + ResourceStrings.StringResolver.k0QWd4ooLRG(213262);
            }
        }
        /**
         * 验证
         * */
        public string verify(BaseReq basereq)
        {
            VerifyReq req = JsonConvert.DeserializeObject<VerifyReq>(basereq.request.ToString());
            byte[] pdf = outApi.getPDF(req.pdf);

            PdfReader pdfReader = null;
            // A null PDF from OutImplAPI selects ItextService.analyzeSource on req.pdf. Any
            // non-null result leads to a PdfReader in both certificate modes.
            if (pdf == null)
            {
                pdfReader = ItextService.analyzeSource(req.pdf, null);
            }
            else
            {
                if (!CertUtils.IsMcert())
                {
                    // Outside the mcert mode getPDF is called a second time here rather than
                    // reusing pdf. (The embedded reader also took the source path; the served
                    // iTextSharp PdfReader has no such constructor.)
                    pdfReader = new PdfReader(outApi.getPDF(req.pdf));
                }
                else
                {
                    pdfReader = new PdfReader(outApi.getPDF(req.pdf));
                }
            }
            //验证签名
            return SignUtil.verifyPDF(pdfReader);
        }
        /**
         * 单个pdf预签署
         * */
        public string comSign(BaseReq basereq)
        {
            // The single pre-sign entry points differ only in the SignReq subtype the JSON is
            // bound to; all of them then share PreSign.
            SignReq req = JsonConvert.DeserializeObject<ComSignReq>(basereq.request.ToString());
            return PreSign(req);
        }
        /**
         * 批量pdf预签署
         * */
        public string comSignBatch(BaseReq basereq)
        {
            // Every batch entry point goes through the same PreSignBatch, so the batch kind makes
            // no difference here.
            return PreSignBatch(basereq);
        }
        /**
         * 骑缝章预签署
         * */
        public string multiPageSign(BaseReq basereq)
        {
            SignReq req = JsonConvert.DeserializeObject<MultiPageSignReq>(basereq.request.ToString());
            return  PreSign(req);
        }
        /**
         * 批量骑缝章预签署
         * */
        public string multiPageSignBatch(BaseReq basereq)
        {
            return PreSignBatch(basereq);
        }
        /**
         * 个人章预签署
         * */
        public string keySign(BaseReq basereq)
        {
            SignReq req = JsonConvert.DeserializeObject<KeySignReq>(basereq.request.ToString());
            return PreSign(req);
        }
        /**
         * 批量印章预签署
         * */
        public string keySignBatch(BaseReq basereq)
        {
            return PreSignBatch(basereq);
        }
        /**
         * 电子同步签骑缝章预签署
         * */
        public string crossPageSign(BaseReq basereq)
        {
            SignReq req = JsonConvert.DeserializeObject<CrossPageReq>(basereq.request.ToString());
            return PreSign(req);
        }
        /**
         * 批量电子同步签骑缝章预签署
         * */
        public string crossPageSignBatch(BaseReq basereq)
        {
            return PreSignBatch(basereq);
        }
        /// <summary>
        /// Binds the payload as ComSignReq whatever the batch kind and uses only its pdf. It passes
        /// that pdf with the whole BaseReq, serialized as JSON, to OutImplAPI.dealSealInfo and
        /// returns a fixed resolved string. No SignService is created or stored, so DoSign has
        /// nothing to finish for these calls.
        /// </summary>
        private string PreSignBatch(BaseReq basereq)
        {
            SignReq device = JsonConvert.DeserializeObject<ComSignReq>(basereq.request.ToString());
            outApi.dealSealInfo(device.pdf, JsonConvert.SerializeObject(basereq));
            string result = ResourceStrings.StringResolver.k0QWd4ooLRG(213364);
            return result;
        }
        /**
         * APP预签署
         * */
        public string PreSign(SignReq req)
        {
            string result = "";
            try
            {
                // An empty userid uses the shared SignUtil.chain. Otherwise the chain holds one
                // certificate for that user.
                X509Certificate2[] chain = null;
                //查找激活码对应的证书
                if (string.IsNullOrEmpty(req.userid))
                {
                    chain = SignUtil.chain;
                }
                else
                {
                    //获取证书
                    string cert = outApi.getSignCert(req.userid);
                    // A certificate from OutImplAPI takes priority, and MCertService is queried
                    // only when it is null or empty. A response with no certobject aborts with an
                    // exception whose message contains the userid.
                    if (string.IsNullOrEmpty(cert))
                    {
                        //请求证书服务查询签名证书
                        string x = mcertservice.queryCert(req.userid);
                        //解析证书
                        QueryCertResp query = JsonConvert.DeserializeObject<QueryCertResp>(x);
                        CertObject certObj = query.custom.certobject;
                        if (certObj == null)
                        {
                            throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213508) + req.userid + ResourceStrings.StringResolver.k0QWd4ooLRG(31852));
                        }

                        // Only the signCert of the parsed DeviceInfo is used. The Base64
                        // certificate text from either source then becomes the one-element chain.
                        DeviceInfo dInfo = CertUtils.parseDoubleCert(certObj);
                        cert = dInfo.signCert;
                    }
                    chain = new X509Certificate2[] { CertUtils.readBase64Cer(cert) };
                }

                // preSign runs before getDegist is read. The service ID and digest form the single
                // node used to produce QR text.
                SignService service = new SignService(req, outApi, chain);
                service.preSign();
                List<SignService.DegistNode> degists = new List<SignService.DegistNode>();
                degists.Add(new SignService.DegistNode(service.getServiceID(), service.getDegist()));



                string qrText = "";

                // A non-empty file name from dealDegist means the local API takes the digest. In
                // that case the QR text is built from that name between two resolved strings,
                // without contacting MCertService.
                string file = outApi.dealDegist(req.pdf, degists[0].degist);
                //本地实现api
                if (!string.IsNullOrEmpty(file))
                {
                    qrText = ResourceStrings.StringResolver.k0QWd4ooLRG(213548) + file +
                        ResourceStrings.StringResolver.k0QWd4ooLRG(210790);
                }
                else
                {
                    //请求CA服务，取一个QR
                    qrText = mcertservice.creatSignQR(degists, req.userid);
                }
                //生成所有相关信息的唯一标识 将任务相关信息线程保存在内存中
                string key = GetIntValueFromKey(ResourceStrings.StringResolver.k0QWd4ooLRG(34476), qrText, ResourceStrings.StringResolver.k0QWd4ooLRG(213578));
                // The key is a field read from the QR JSON, and DoSign recomputes it the same way
                // from the QR text it receives. Dictionary.Add throws ArgumentException when that
                // key is already pending, so an unfinished session with the same key blocks a new
                // one.
                lock (signServiceDic) { signServiceDic.Add(key, service); }
                // The caller gets the QR text wrapped in resolved strings. The SignService stays
                // in signServiceDic until DoSign succeeds.
                result = ResourceStrings.StringResolver.k0QWd4ooLRG(213598) + qrText + ResourceStrings.StringResolver.k0QWd4ooLRG(116920);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
        public string PreSignBatchApi(List<SignReq>reqs)
        {
            string result = "";
            //批量请求api
            try
            {
                // The certificate comes from the first request's userid alone and is used for
                // every request in the batch. There is no SignUtil.chain fallback as in PreSign,
                // and an empty list fails at reqs[0].
                X509Certificate2[] chain = null;
                //获取证书
                string cert = outApi.getSignCert(reqs[0].userid);
                if (string.IsNullOrEmpty(cert))
                {
                    //请求证书服务查询签名证书
                    string x = mcertservice.queryCert(reqs[0].userid);
                    //解析证书
                    QueryCertResp query = JsonConvert.DeserializeObject<QueryCertResp>(x);
                    CertObject certObj = query.custom.certobject;
                    if (certObj == null)
                    {
                        throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213508) + reqs[0].userid + ResourceStrings.StringResolver.k0QWd4ooLRG(31852));
                    }

                    DeviceInfo dInfo = CertUtils.parseDoubleCert(certObj);
                    cert = dInfo.signCert;
                }
                chain = new X509Certificate2[] { CertUtils.readBase64Cer(cert) };

                List<SignService.DegistNode> degists = new List<SignService.DegistNode>();
                Dictionary<string, SignService> dic = new Dictionary<string, SignService>();
                // Requests are grouped by pdf.src. The first request for a source creates,
                // pre-signs and registers a SignService, and later requests for that source add
                // their seals to it. Example: requests over sources A, A and B give two services
                // and two digest nodes.
                foreach (var req in reqs)
                {
                    string tmp = req.pdf.src;
                    if (!dic.ContainsKey(tmp))
                    {
                        SignService service = new SignService(req, outApi, chain);
                        service.preSign();
                        // Entries are keyed by service ID, because the confirmation below finds
                        // them by each returned oid. If a later request throws, entries already
                        // added stay in the dictionary.
                        lock (signServiceDic) { signServiceDic.Add(service.getServiceID(), service); }
                        dic.Add(tmp, service);
                    }
                    else
                    {
                        dic[tmp].addSeals(req);
                    }
                }
                // Digests are read only after the grouping loop, so seals added through addSeals
                // are included.
                foreach(SignService service in dic.Values)
                {
                    degists.Add(new SignService.DegistNode(service.getServiceID(), service.getDegist()));
                }
                string qrText = mcertservice.creatSignQR(degists, reqs[0].userid);
                string key = GetIntValueFromKey(ResourceStrings.StringResolver.k0QWd4ooLRG(34476), qrText, ResourceStrings.StringResolver.k0QWd4ooLRG(213578));
                // The QR is shown in a modal dialog that is given MCertService, and the method
                // blocks until the dialog closes.
                using (hPDEbAY3aOjCvSQRUhY.SignQrDialog form = new hPDEbAY3aOjCvSQRUhY.SignQrDialog())
                {
                    form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    form.setURL(qrText);
                    form.setQRService(mcertservice);
                    //显示二维码界面
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SignResult signresult = form.getSignResult();
                        string signedData = "";
                        object v = signresult.value;
                        // On OK the value must be a List of SignatureObject. Each oid selects its
                        // pending service, which is finished with the signed data and then
                        // removed. An IList of another type fails the cast, and a non-list value
                        // throws.
                        if (v is System.Collections.IList)
                        {
                            IList<QRInfo.SignatureObject> list = (List<QRInfo.SignatureObject>)v;
                            foreach(QRInfo.SignatureObject o in list)
                            {
                                SignService tmp;
                                lock (signServiceDic) { tmp = (SignService)signServiceDic[o.oid]; }
                                signedData = o.signed;
                                tmp.endSign(signedData);
                                lock (signServiceDic) { signServiceDic.Remove(o.oid); }
                            }
                        }
                        else
                        {
                            throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213644));
                        }
                    }
                    else
                    {
                        //取消时 不处理
                    }
                }
                // The wrapped QR text is returned whether the dialog was confirmed or cancelled.
                // On cancel, the registered services remain pending in signServiceDic.
                result = ResourceStrings.StringResolver.k0QWd4ooLRG(213598) + qrText + ResourceStrings.StringResolver.k0QWd4ooLRG(116920);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
        /**
         * 盖章
         * */
        public string signDown(BaseReq basereq)
        {
            // The raw request text is treated as the QR JSON from which DoSign derives the session
            // key.
            return DoSign(basereq.request.ToString());
        }
        /**
         * 盖章
         * */
        public string DoSign(string qrcodeid)
        {
            string result = "";
            try
            {
                //查询相关信息
                string key = GetIntValueFromKey(ResourceStrings.StringResolver.k0QWd4ooLRG(34476), qrcodeid, ResourceStrings.StringResolver.k0QWd4ooLRG(213578));
                // The indexer throws KeyNotFoundException on an unknown key before the null check
                // can run; the catch below then rethrows it.
                SignService service;
                lock (signServiceDic) { service = (SignService)signServiceDic[key]; }
                if (service == null)
                {
                    throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213696));
                }
                // The local OutImplAPI result for the pending pdf and key is tried first. A null
                // result falls back to polling MCertService with the original QR text.
                SignResult signresult = outApi.getSignedVal(service.getSignReq().pdf, key);
                if (signresult == null)
                    signresult = mcertservice.querySignQRResult(qrcodeid);
                // Only status 1 completes the signature. Any other status returns a resolved
                // string and leaves the session in signServiceDic, so DoSign can be called again
                // later.
                if (signresult.status == 1)
                {
                    string signedData = "";
                    object v = signresult.value;
                    // A list value contributes only the signed field of its first SignatureObject.
                    // A string value is used as is, and anything else throws.
                    if (v is System.Collections.IList)
                    {
                        signedData = ((List < QRInfo.SignatureObject > )v)[0].signed;
                    }
                    else if ((v as string) != null)
                    {
                        signedData = (string)v;
                    }
                    else
                    {
                        throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213644));
                    }
                    //盖章结束
                    service.endSign(signedData);
                    // getSignVerify is read only after endSign has applied the signed data.
                    string checkresult = service.getSignVerify();
                    //发送个api实现章带有验签结果的pdf文件
                    outApi.dealSignInfo(service.getSignReq().pdf, checkresult);
                    result = ResourceStrings.StringResolver.k0QWd4ooLRG(213742) + checkresult + ResourceStrings.StringResolver.k0QWd4ooLRG(213842);
                    // The entry is removed only after every earlier step succeeded. If endSign or
                    // dealSignInfo throws, the session stays and can be retried.
                    lock (signServiceDic) { signServiceDic.Remove(key); }
                } else
                {
                    result = ResourceStrings.StringResolver.k0QWd4ooLRG(213874);
                }  

            }
            catch (Exception e)
            {
                throw;
            }
            return result;
        }
        /**
         * 盖章
         * */
        public string DoSignBatch(string qrcodeid)
        {
            // No lookup or signing happens and the input is ignored. It returns the same resolved
            // string that DoSignBatchApi returns on success.
            string result = ResourceStrings.StringResolver.k0QWd4ooLRG(213942);

            return result;
        }
        /**
         * 批量盖章
         * */
        public string DoSignBatchApi(string qrcodeid)
        {
            string result = "";
            try
            {
                
                // Only MCertService is polled here, not OutImplAPI. Entries are found by each
                // returned oid, which must match a service ID registered by PreSignBatchApi.
                SignResult signresult = mcertservice.querySignQRResult(qrcodeid);
                // Status 1 with a list finishes and removes each listed service, and a non-list
                // value throws. Any other status returns a resolved string and leaves all entries
                // pending. An unknown oid throws KeyNotFoundException part way, after the services
                // before it were already finished and removed.
                if (signresult.status == 1)
                {
                    string signedData = "";
                    object v = signresult.value;
                    if (v is System.Collections.IList)
                    {
                        IList<QRInfo.SignatureObject> list = (List<QRInfo.SignatureObject>)v;
                        foreach (QRInfo.SignatureObject o in list)
                        {
                            SignService tmp;
                            lock (signServiceDic) { tmp = (SignService)signServiceDic[o.oid]; }
                            signedData = o.signed;
                            tmp.endSign(signedData);
                            lock (signServiceDic) { signServiceDic.Remove(o.oid); }
                        }
                    }
                    else
                    {
                        throw new Exception(ResourceStrings.StringResolver.k0QWd4ooLRG(213644));
                    }
                    result = ResourceStrings.StringResolver.k0QWd4ooLRG(213942);
                }
                else
                {
                    result = ResourceStrings.StringResolver.k0QWd4ooLRG(213874);
                }

            }
            catch (Exception e)
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reads the property named signAction from JSON text and returns it as a string. The first
        /// branch expects a JSON array and reads from its first element; the second expects a JSON
        /// object. The result is empty when str is null or empty, the property is absent, or key
        /// matches neither branch. A numeric value 12 comes back as "12", and text of the wrong
        /// shape fails the cast.
        /// </summary>
        private string GetIntValueFromKey(string key, string str, string signAction)
        {
            string value = "";
            if (key == ResourceStrings.StringResolver.k0QWd4ooLRG(101250))
            {
                if (!string.IsNullOrEmpty(str))
                {
                    JArray array = (JArray)JsonConvert.DeserializeObject(str);
                    JObject obj = JObject.Parse(array[0].ToString());
                    if (obj[signAction] != null)
                    {
                        value = obj[signAction].ToString();
                    }
                }
            }
            else if (key == ResourceStrings.StringResolver.k0QWd4ooLRG(34476))
            {
                if (!string.IsNullOrEmpty(str))
                {
                    JObject obj = (JObject)JsonConvert.DeserializeObject(str);
                    if (obj[signAction] != null)
                    {
                        value = obj[signAction].ToString();
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Binds the payload as ComSignReq and runs a full PreSign, so it registers a new pending
        /// session exactly as comSign does.
        /// </summary>
        public string deleteSign(BaseReq basereq)
        {
            SignReq req = JsonConvert.DeserializeObject<ComSignReq>(basereq.request.ToString());
            return PreSign(req);
        }
        /// <summary>
        /// Only dognum is bound from the payload; other JSON properties are ignored by the
        /// deserializer's default settings.
        /// </summary>
        public class GetSealImgReq
        {
            public string dognum;
        }
    }
}
