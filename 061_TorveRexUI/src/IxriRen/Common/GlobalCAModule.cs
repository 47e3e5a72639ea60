/*
 * Receives signing-completion callbacks over HTTP and closes the matching PDF viewer windows. A
 * Nancy POST route reads the raw request body, logs it, and parses it against an anonymous
 * template. Each open frmViewPDF whose file name matches a document's awaitingSignatureFileName
 * gets the callback type and is closed on its own UI thread. The route answers 200 OK in every
 * case, including when parsing or closing fails, so failures show only in the log.
 */
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using Nancy;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.IO;
using TorveRex.Bizlogic;
using System.IO.Compression;

namespace TorveRex.UI.IxriRen.Common
{
    public class GlobalCAModule : NancyModule
    {
        public GlobalCAModule()
        {
            Post("/CallBackRequest", action =>
            {
                try
                {
                    var rawJson = GetRawJsonFromRequest();
                    Golobal.Log.Info(rawJson);
                    // DeserializeAnonymousType uses only the shape of this object. The string
                    // values stand for string fields, and the zeros make signType, signatureStatus
                    // and signInfo parse as integers.
                    var impl = new
                    {
                        jiaoyixitongbianma = "交易系统编码",
                        callbackRequestType = "回调类型",
                        signDate = "完成签章时间",
                        document = new[] { new { awaitingSignatureFileName = "待签章文件名称", signedFileName = "完成签章文件名称", awaitingSignatureHash = "待签章文件HASH", signedHash = "已签章文件Hash", signType = 0, signatureStatus = 0, signInfo = 0, Msg = "签章状态" } },
                        ip = "ip 地址",
                        mac = "mac 地址",
                        cpuNo = "cpu 序列号",
                        ifly = "硬盘序列号"
                    };
                    //通知格式
                    //Content-Type: application/x-www-form-urlencoded
                    //jiaoyixitongbianma = GCAJS2 
                    //callbackRequestType = 0
                    //signDate = 2021 - 01 - 27 10: 54:42
                    //document= { \"awaitingSignatureFileName\":\"160C2F644E981DA43E0F138848FCEB0449F.doc\",\"awaitingSignatureHash\":\"40610F96B2F0B86CBC48867C28D8BFB5E054DC9E94C2F3796F0B05C18F2DF1F3\",\"signInfo\":0,\"signType\":0}
                    //清标通知格式
                    //document= { \"awaitingSignatureFileName\":\"EQSPQ3PL751QSZLXY.pdf\",\"awaitingSignatureHash\":\"5ECBEB9456EE8EDCEC8F02DC47EDD42CEC43E6F6724A803DF716CAC563DC9E69\",\"signatureStatus\":0,\"signedFileName\":\"EQSPQ3PL751QSZLXY.pdf\",\"signedHash\":\"F38FD10050287AECC7CA44DEA1732745C43B7C27F3E1C8A4BAA2FFAA9479337F\",\"signType\":0}
                    var result = JsonConvert.DeserializeAnonymousType(rawJson, impl);
                    // The callback arrives on a Nancy thread, so forms are found through
                    // Application.OpenForms. If no viewer is open, the parsed result is never
                    // read.
                    var CAForms = Application.OpenForms.OfType<frmViewPDF>().ToList();
                    foreach (var CAForm in CAForms)
                    {
                        var signFileName = Path.GetFileName(CAForm.FilePath);
                        // SingleOrDefault throws if two documents share this file name. The catch
                        // below then logs the error and still returns OK.
                        var SignResult = result.document.Where(d => d.awaitingSignatureFileName == signFileName).SingleOrDefault();
                        if (SignResult != null)
                        {
                            // Invoke runs the update on the form's UI thread and blocks until it
                            // finishes, so callbackRequestType is already set when Close runs.
                            CAForm.Invoke(new Action(() =>
                            {
                                CAForm.callbackRequestType = result.callbackRequestType;
                                CAForm.Close();
                            }));
                        }
                    }
                    return HttpStatusCode.OK;
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error(ex.ToString());
                    return HttpStatusCode.OK;
                }
            });
        }

        private string GetRawJsonFromRequest()
        {
            if (Request.Body == null)
            {
                return String.Empty;
            }

            // Rewinds the body in case it was already read. Disposing the reader below also closes
            // the body stream.
            Request.Body.Position = 0;

            using (var reader = new StreamReader(Request.Body))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
