/*
 * Implements two entry points of the phElectronicSeal class, and each one reports its outcome as a
 * JSON string with errorCode and errorInfo rather than throwing. SOF_VerifySeal checks its inputs
 * and whether the server is reachable. It then has FormMain pull signature entries, a digest and a
 * seal image out of the file, posts one verification request per entry, and checks each reply with
 * paserVerfySealImageInfo or paserVerfyStampImageInfo. SOF_GetLoginQR builds a login QR request
 * with genQRInfoEx and tries to send it encrypted through a proxy using a key pair from JsonData.
 * At every failed step it falls back to a plain post, then reads qrid, qrinfo and qrimage from the
 * reply. Both methods share instance state with the rest of the partial class (telephonecall, URL
 * suffixes, digest, isstamp, sealcomp, sealtime, sealimg, isusertype, nowTime, qrIdStr,
 * qrInfoStr), and many failure paths open modal dialogs that block the call until the user closes
 * them.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System.Web.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Security.Certificates;
using System.Windows.Forms;
using VerifyStamp;
using Org.BouncyCastle.Utilities;
using System.IO.Compression;


namespace ElectronicSeal
{
    public partial class phElectronicSeal : IphElectronicSeal
    {
        /// <summary>
        /// Verifies the signatures in i_fileName against the server and returns JSON whose
        /// errorCode is "0" only when at least one entry was found and every entry passed. Business
        /// types 1 and 2 take the seal path, which sends mode "02" and no digest. Type 3 takes the
        /// stamp path, which sends mode "00" with the document digest. Any other type returns -44
        /// at once. Validation runs in a fixed order and returns at the first problem, so a caller
        /// sees only one error per call.
        /// </summary>
        public String SOF_VerifySeal(String i_systemCode, String i_authCode, int i_businessType, String i_fileName, String i_serverurl)
        {
            // Any exception in the body, including a NullReferenceException from a null i_fileName
            // reaching Equals, ends up in the catch below and is reported as errorCode "-1".
            try
            {
                // Holds numeric error codes taken from hex literals through an unchecked cast,
                // which reinterprets the bits as a negative int; for example 0xFFFFFFEA becomes
                // -22 and 0xFFFFFFE7 becomes -25.
                int i = 0;
                String retjson = "";
                String systemCode = i_systemCode; //系统代码
                String authCode = i_authCode;  //系统授权码
                // The fixed authType, the empty i_image and auto "1" are passed unchanged into
                // every request built by genVerfySealImageInfo in the loop.
                String authType = "A04";
                String i_image = "";
                String auto = "1";
                JObject retjobj = new JObject();

                String dateStr = "";
                // A 14-digit local timestamp (year, month, day, hour, minute, second) taken once
                // per call, so every entry is checked and displayed with the same verify time.
                dateStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                String Verfy_SealInfo = "";
                String digest = "";
                String verify_Time_Str = dateStr;
                // The verification endpoint is the caller's base URL with urlv5 appended by plain
                // string concatenation.
                String url_str = i_serverurl + this.urlv5;
                String verifySealparmstr = "";
                String vbase64Img = "";
                String vsupinfo = "";
                String vintegrity = "";
                String vvalidflag = "";

                // Default detail texts for the result dialog; they reach the Verify form only when
                // the loop finishes with result "0".
                String verfyDetailMess = "签章文件有效";
                String verfyDetailMess_1 = "文档中共有1个签名";
                String verfyDetailMess_2 = "经验证，本次签名有效";

                // result stays "" until the entry count or a parser outcome sets it, and the final
                // branch treats anything other than "0" as failure.
                String vvalidper = "";
                String result = "";


                // The first three checks compare with == "", so they return -42, -43 or -45 with
                // an empty sealpdfpath and no dialog.
                if (i_systemCode == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-42");
                    retjobj.Add("errorInfo", "系统代码为空，请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                if (i_authCode == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-43");
                    retjobj.Add("errorInfo", "系统授权码，请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                // Only types 1, 2 and 3 pass; each is also tested again later to choose between
                // seal handling (1 or 2) and stamp handling (3).
                switch (i_businessType)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    default:
                        retjobj.Add("sealpdfpath", "");
                        retjobj.Add("errorCode", "-44");
                        retjobj.Add("errorInfo", "业务类型错误，请联系客服人员（" + this.telephonecall + "）处理！");
                        retjson = JsonConvert.SerializeObject(retjobj);
                        return retjson;
                }
                

                if (i_serverurl == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-45");
                    retjobj.Add("errorInfo", "服务端url为空，请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                // From this point, input errors also show a MessageBox and leave out the
                // sealpdfpath key, unlike the checks above.
                if (i_fileName.Equals(""))
                {
                    i = unchecked((int)0xFFFFFFEA);
                    retjobj.Add("errorCode", i.ToString());
                    retjobj.Add("errorInfo", "输入的验章或者验戳的文件名为空，请输入需要验证的文件名，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    MessageBox.Show("输入的验章或者验戳的文件名为空，请输入需要验证的文件名，若还有问题请联系客服人员（" + this.telephonecall + "）处理！", "消息提示");
                    return retjson;
                }

                bool flag = false;
                // File.Exists returns false both for a missing path and for one the process cannot
                // access, so both cases give the "file does not exist" reply.
                flag = System.IO.File.Exists(i_fileName);
                if (!flag)
                {
                    
                    i = unchecked((int)0xFFFFFFE3);
                    retjobj.Add("errorCode", i.ToString());
                    retjobj.Add("errorInfo", "您输入的文件不存在，请输入需要验证的文件名，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    MessageBox.Show("您输入的文件不存在，请输入需要验证的文件名，若还有问题请联系客服人员（" + this.telephonecall + "）处理！", "消息提示");
                    return retjson;
                }


                bool checkflag = false;
                // Reachability is checked before the document is parsed, so an unreachable server
                // stops the call before any PDF work.
                checkflag = this.CheckConnectbyUrl(i_serverurl);
                if (!checkflag)
                {
                    i = unchecked((int)(0xFFFFFFE4));
                    retjobj.Add("errorCode", i.ToString());
                    retjobj.Add("errorInfo", "网络不通，请检查网络，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    MessageBox.Show("访问地址" + i_serverurl + "不通，请检查网络环境是否正常，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！", "消息提示");
                    return retjson;
                }

                List<P7Mess> messList = new List<P7Mess>();
                // getSignDate must run before plainHash, imgseal or messList are read from
                // formMain, because the steps below use only what it leaves on that object.
                FormMain formMain = new FormMain(i_fileName);
                formMain.getSignDate(i_fileName, i_businessType, messList);

                digest = formMain.plainHash;

                // Only the stamp path (type 3) needs the extracted digest and seal image; for
                // types 1 and 2 an empty digest is fine because it is never sent.
                if ( i_businessType == 3 )
                {
                    if (digest == "")
                    {
                        i = unchecked((int)0xFFFFFFD1);//-47
                        retjobj.Add("errorCode", i.ToString());
                        retjobj.Add("errorInfo", "从pdf文档中获取的签名原文为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                        retjson = JsonConvert.SerializeObject(retjobj);
                        errcodestr = "错误码：" + i.ToString();
                        errmess = "错误信息：从pdf文档中获取的签名原文为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                        errorInfo errorInfoForm = new errorInfo(errcodestr, errmess);
                        errorInfoForm.StartPosition = FormStartPosition.CenterScreen;
                        errorInfoForm.ShowDialog();
                        return retjson;
                    }

                    // sealimg is an instance field that this method assigns only here, so for
                    // types 1 and 2 the Verify dialog receives whatever value the field already
                    // held.
                    sealimg = formMain.imgseal;

                    if (sealimg == "")
                    {
                        i = unchecked((int)0xFFFFFFD0);
                        retjobj.Add("errorCode", i.ToString());
                        retjobj.Add("errorInfo", "从pdf文档中获取章摸图片为空！");
                        retjson = JsonConvert.SerializeObject(retjobj);
                        errcodestr = "错误码：" + i.ToString();
                        errmess = "错误信息：从pdf文档中获取章摸图片为空，请确认该pdf是否盖过印章，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                        errorInfo errorInfoForm = new errorInfo(errcodestr, errmess);
                        errorInfoForm.StartPosition = FormStartPosition.CenterScreen;
                        errorInfoForm.ShowDialog();

                        return retjson;
                    }
                }


                // With no signature entries the loop is skipped and result becomes "-89", which
                // drops through to the failure reply at the end without any server call.
                int size = formMain.messList.Count;
                if (size == 0)
                {
                    result = "-89";
                }

                // Entries are checked in order, and the first failure at any stage (building the
                // request, empty reply, parser error) returns at once. Later entries are not
                // checked, and earlier successes are not reported.
                for (int j = 0; j < size; j++)
                {
                    // getP7 supplies the signature data for this entry, which is packaged into the
                    // request body.
                    Verfy_SealInfo = formMain.messList[j].getP7();
                    if (i_businessType == 2 || i_businessType == 1)
                    {
                        // Seal path: mode "02" with an empty digest; an empty packaged string is
                        // reported as -23.
                        verifySealparmstr = this.genVerfySealImageInfo(systemCode, authCode, authType, i_image, auto, Verfy_SealInfo, "02", "");
                        if (verifySealparmstr.Equals(""))
                        {
                            i = unchecked((int)0xFFFFFFE9);
                            retjobj.Add("errorCode", i.ToString());
                            retjobj.Add("errorInfo", "客户端封装验章数据为空,请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                            retjson = JsonConvert.SerializeObject(retjobj);
                            errcodestr = "错误码：" + i.ToString();
                            errmess = "错误信息：客户端封装验章数据为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                            errorInfo errorInfoForm = new errorInfo(errcodestr, errmess);
                            errorInfoForm.StartPosition = FormStartPosition.CenterScreen;
                            errorInfoForm.ShowDialog();
                            return retjson;
                        }
                    }
                    else
                    {
                        // Stamp path: mode "00" together with the digest from the document; an
                        // empty packaged string is reported as -24.
                        verifySealparmstr = this.genVerfySealImageInfo(systemCode, authCode, authType, i_image, auto, Verfy_SealInfo, "00", digest);
                        if (verifySealparmstr.Equals(""))
                        {
                            i = unchecked((int)0xFFFFFFE8);
                            retjobj.Add("errorCode", i.ToString());
                            retjobj.Add("errorInfo", "客户端封装验戳数据为空,请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                            retjson = JsonConvert.SerializeObject(retjobj);
                            errcodestr = "错误码：" + i.ToString();
                            errmess = "错误信息：客户端封装验戳数据为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                            errorInfo errorInfoForm = new errorInfo(errcodestr, errmess);
                            errorInfoForm.StartPosition = FormStartPosition.CenterScreen;
                            errorInfoForm.ShowDialog();
                            return retjson;
                        }
                    }

                    // A new HttpRequest is created for each entry; an empty reply from HttpPost
                    // counts as failure -25 and ends the whole call.
                    HttpRequest requestobj2 = new HttpRequest();
                    String Verfy_ResponseInfo = requestobj2.HttpPost(url_str, verifySealparmstr, this.telephonecall);
                    if (Verfy_ResponseInfo.Equals(""))
                    {
                        i = unchecked((int)0xFFFFFFE7);
                        retjobj.Add("errorCode", i.ToString());
                        retjobj.Add("errorInfo", "获取服务端验章结果信息为空,请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                        retjson = JsonConvert.SerializeObject(retjobj);
                        errcodestr = "错误码：" + i.ToString();
                        errmess = "错误信息：获取服务端验章结果信息为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                        errorInfo errorInfoForm = new errorInfo(errcodestr, errmess);
                        errorInfoForm.StartPosition = FormStartPosition.CenterScreen;
                        errorInfoForm.ShowDialog();
                        return retjson;
                    }

                    if (i_businessType == 2 || i_businessType == 1)
                    {
                        // The parser returns 0 for a valid entry, and any other value is passed
                        // back unchanged as errorCode. The fields shown afterwards (digest,
                        // isstamp, sealcomp, sealtime) are read from the instance after the parser
                        // has run.
                        i = this.paserVerfySealImageInfo(Verfy_ResponseInfo, verify_Time_Str);
                        if (i != 0)
                        {
                            verfyDetailMess = "签章文档验签失败";
                            verfyDetailMess_1 = "";
                            verfyDetailMess_2 = "";
                            result = "-1";

                            retjobj.Add("errorCode", i.ToString());
                            retjobj.Add("errorInfo", "签章文档验签失败,请联系客服人员（" + this.telephonecall + "）处理！");
                            retjson = JsonConvert.SerializeObject(retjobj);
                            MessageBox.Show("签章文档验签失败！错误码：" + i.ToString() + "，请联系客服人员（" + this.telephonecall + "）处理！", "消息提示");
                            return retjson;
                        }
                        else
                        {
                            // These values are overwritten on each successful entry, so the dialog
                            // shows the last entry's flag, digest and stamp indicator, while
                            // vintegrity collects every entry.
                            result = "0";
                            vvalidflag = "有效";
                            // this.digest is the instance field, not the local digest taken from
                            // formMain.plainHash.
                            vvalidper = this.digest;
                            vsupinfo = "无签章人信息";
                            // Each entry adds its integrity value followed by a comma; for example
                            // two entries giving "A" and "B" build "A,B," before the trim after
                            // the loop.
                            vintegrity = vintegrity + formMain.messList[j].getIntegrity() + ",";
                            // isstamp "0" is shown as 否 (no), and any other value, including
                            // empty, is shown as 是 (yes).
                            if (this.isstamp == "0")
                                vbase64Img = "否";
                            else
                                vbase64Img = "是";
                        }
                    }
                    else
                    {
                        // The stamp reply is checked by a separate parser, but the same rule
                        // applies: 0 is valid and any other value is returned as errorCode.
                        i = this.paserVerfyStampImageInfo(Verfy_ResponseInfo, verify_Time_Str);
                        if (i != 0)
                        {
                            verfyDetailMess = "盖章文档验签失败";
                            verfyDetailMess_1 = "";
                            verfyDetailMess_2 = "";
                            result = "-1";

                            retjobj.Add("errorCode", i.ToString());
                            retjobj.Add("errorInfo", "盖章文档验签失败,请联系客服人员（" + this.telephonecall + "）处理！");
                            retjson = JsonConvert.SerializeObject(retjobj);
                            MessageBox.Show("签章文档验签失败！错误码：" + i.ToString() + "，请联系客服人员（" + this.telephonecall + "）处理！", "消息提示");
                            return retjson;
                        }
                        else
                        {
                            result = "0";
                            vvalidflag = "有效";
                            vvalidper = this.digest;
                            vsupinfo = "无签章人信息";
                            // Same accumulation as on the seal path, so both types produce a
                            // comma-joined integrity list.
                            vintegrity = vintegrity + formMain.messList[j].getIntegrity() + ",";
                            if (this.isstamp == "0")
                                vbase64Img = "否";
                            else
                                vbase64Img = "是";
                        }
                    }
                }

                // TrimEnd removes every trailing comma, turning "A,B," into "A,B"; when there are
                // no entries the string stays empty.
                vintegrity = vintegrity.TrimEnd(',');
                

                // On success the Verify dialog is shown modally, and the JSON is returned only
                // after the user closes it.
                if (result == "0")
                {
                    Verify vf = new Verify(i_fileName, verfyDetailMess, verfyDetailMess_1, verfyDetailMess_2,
                            this.sealcomp, vsupinfo, vintegrity, this.sealtime, vbase64Img, vvalidper,
                            vvalidflag, verify_Time_Str, result, i_businessType, this.sealimg);
                    vf.ShowDialog();

                    retjobj.Add("errorCode", result);
                    retjobj.Add("errorInfo", "验章成功！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }
                else
                {
                    // This branch is reached only with "-89", because every failure inside the
                    // loop has already returned.
                    retjobj.Add("errorCode", result);
                    retjobj.Add("errorInfo", "验章失败！");
                    retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

            }
            catch (System.Exception ex)
            {
                // A fresh JObject is used so that keys already added to retjobj cannot clash with
                // the errorCode and errorInfo written here.
                JObject exjobj = new JObject();
                exjobj.Add("errorCode", "-1");
                exjobj.Add("errorInfo", ex.Message + "，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");
                return JsonConvert.SerializeObject(exjobj);
            }
        }


        /// <summary>
        /// Requests a login QR code and returns JSON with qrid, qrinfo, qrimage, errorCode and
        /// errorInfo; on success it also stores qrid and qrinfo in qrIdStr and qrInfoStr.
        /// i_businessType "L01" takes the user type from isusertype or asks the user, "00" means
        /// user type "0", "01" means "1", and anything else returns -44. The encrypted proxy route
        /// is tried first; the plain request to url_str is the fallback whenever encryption, the
        /// proxy connection, decryption or JSON parsing fails.
        /// </summary>
        public String SOF_GetLoginQR(String i_systemCode, String i_authCode, string i_businessType, String i_serverurl)
        {

            // 认证类型：L01 

            int resultCode = -1;

            // retjobj is declared outside the try so the catch block can fill the same object; the
            // error strings are likewise visible to every return path.
            JObject retjobj = new JObject();

            string retqriderrorCodestr = "";
            string retqriderrorInfostr = "";

            try
            {
                string messstr = "";
                // The fixed "L01" authType passed to genQRInfoEx, separate from the i_businessType
                // value the caller passes in.
                String authType = "L01";
                String localPath = System.Environment.CurrentDirectory;

                string errorCodestr = "";
                string errorInfostr = "";


                // Plain login endpoint, used only on the fallback path where the unencrypted
                // request goes out with HttpPostCall.
                String url_str = i_serverurl + this.loginurlv4;


                // The empty-input checks return -42, -43 and -45 in that order, with no dialog,
                // before any network activity.
                if (i_systemCode == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-42");
                    retjobj.Add("errorInfo", "系统代码为空，请联系客服人员（" + this.telephonecall + "）处理！");
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                if (i_authCode == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-43");
                    retjobj.Add("errorInfo", "系统授权码为空，请联系客服人员（" + this.telephonecall + "）处理！");
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                if (i_serverurl == "")
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-45");
                    retjobj.Add("errorInfo", "传入的url为空，请联系客服人员（" + this.telephonecall + "）处理！");
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                // CheckConnectbyAllUrl returns 0 when reachable; any other value is passed back as
                // errorCode, with a MessageBox naming the URL.
                int ccresultCode = this.CheckConnectbyAllUrl(i_serverurl);
                if (ccresultCode != 0)
                {
                    retjobj.Add("errorCode", ccresultCode.ToString());
                    retjobj.Add("errorInfo", "访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");

                    string retjson = JsonConvert.SerializeObject(retjobj);
                    MessageBox.Show("访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + this.telephonecall + "）处理！");

                    return retjson;
                }

                string checkusertype = "0";

                // For "L01" an instance isusertype of "0" or "1" is used directly; any other value
                // opens GetLogType so the user can pick.
                if (i_businessType == "L01")
                {
                    if (isusertype == "0")
                    {
                        checkusertype = isusertype;
                    }
                    else if (isusertype == "1")
                    {
                        checkusertype = isusertype;
                    }
                    else
                    {
                        // The dialog is modal, and its bussnessType after closing becomes the user
                        // type unchanged, with no further check against "0" or "1".
                        GetLogType f = new GetLogType();
                        f.StartPosition = FormStartPosition.CenterScreen;
                        f.ShowDialog();
                        checkusertype = f.bussnessType;
                    }
                }
                else if (i_businessType == "00")
                {
                    checkusertype = "0";
                }
                else if (i_businessType == "01")
                {
                    checkusertype = "1";
                }
                else
                {
                    retjobj.Add("sealpdfpath", "");
                    retjobj.Add("errorCode", "-44");
                    retjobj.Add("errorInfo", "业务类型错误，请联系客服人员（010-00000000）处理！");
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }




                // nowTime is stored on the instance in the same 14-digit format before it goes
                // into the request, so other members of the class can read the timestamp of the
                // latest QR request.
                this.nowTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                // An empty request string is reported as -9 before any network call.
                messstr = this.genQRInfoEx(i_systemCode, i_authCode, authType, this.nowTime, "1", checkusertype);

                if (messstr.Equals(""))
                {

                    retqriderrorCodestr = "-9";
                    retqriderrorInfostr = "生成认证二维码请求数据为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                    retjobj.Add("qrid", "");
                    retjobj.Add("qrinfo", "");
                    retjobj.Add("qrimage", "");
                    retjobj.Add("errorCode", retqriderrorCodestr);
                    retjobj.Add("errorInfo", retqriderrorInfostr);
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                string Verfy_ResponseInfo = "";
                string newMessage2 = "";
                // The proxy endpoint receives the encrypted form of messstr; url_str receives the
                // plain form.
                string newurl2 = i_serverurl + this.proxyurl;
                JsonData sm2json = new JsonData();

                // genSM2Json supplies a JSON object with pubkey and prikey; the same pair encrypts
                // the request and decrypts the reply. Malformed output makes JObject.Parse throw,
                // which ends in the outer catch with -1.
                String GenPairKeyPairJson = sm2json.genSM2Json(); //逻辑接口

                HttpRequest reqproxy = new HttpRequest();
                HttpRequest reqobj = new HttpRequest();

                JObject jObjpf = JObject.Parse(GenPairKeyPairJson);
                string pubkey = (string)jObjpf["pubkey"];
                string prikey = (string)jObjpf["prikey"];

                // The waiting box runs the delegate while showing a progress message. The delegate
                // writes newMessage2 through the closure, so newMessage2 is read only after
                // ShowDialog returns. appType and lgnewurl are instance fields used unchanged.
                frmWaitingBox waitingBox = new frmWaitingBox(delegate
                {
                    newMessage2 = sm2json.genEncReqJson(messstr, appType, lgnewurl, pubkey, prikey);//逻辑接口
                }, 100000, "正在获取登录二维码，请稍后...", false, false);
                waitingBox.ShowDialog();
                string message = waitingBox.Message;
                waitingBox._IsShown = false;
                waitingBox.closemain();

                // sm2json.flag is set by genEncReqJson; the code treats 0 as a usable encrypted
                // request and anything else as a reason to post the plain request directly.
                resultCode = sm2json.flag;

                if (resultCode != 0)
                {
                    // On the fallback, a nonzero connecterror is returned together with the
                    // request object's connectstr text.
                    Verfy_ResponseInfo = reqobj.HttpPostCall(url_str, messstr, this.telephonecall);
                    resultCode = reqobj.connecterror;
                    if (resultCode != 0)
                    {
                        errorCodestr = resultCode.ToString();
                        errorInfostr = reqobj.connectstr;

                        retjobj.Add("sealpdfpath", "");
                        retjobj.Add("errorCode", errorCodestr);
                        retjobj.Add("errorInfo", errorInfostr);
                        string retjson = JsonConvert.SerializeObject(retjobj);
                        return retjson;
                    }
                }
                else
                {
                    // Encrypted route: the proxy reply carries resJsonEnc and sign fields; these
                    // are decrypted with the same key pair, and the body field becomes the
                    // response handled below.
                    Verfy_ResponseInfo = reqproxy.NewHttpPost(newurl2, newMessage2, this.telephonecall);
                    resultCode = reqproxy.connecterror;
                    if (resultCode == 0)
                    {
                        String resjsonenc = sm2json.ParseResEncJson(Verfy_ResponseInfo, "resJsonEnc");
                        String signstr = sm2json.ParseResEncJson(Verfy_ResponseInfo, "sign");
                        // An empty resJsonEnc means no encrypted payload came back, so the plain
                        // request is sent instead.
                        if (resjsonenc != "")
                        {
                            String newresjsonstr = sm2json.genDecReqJson(resjsonenc, signstr, pubkey, prikey);
                            // genDecReqJson sets flag again; 0 means the decrypted JSON's body can
                            // be used, and anything else falls back to the plain request.
                            resultCode = sm2json.flag;
                            if (resultCode == 0)
                            {
                                Verfy_ResponseInfo = sm2json.ParseResDecJson(newresjsonstr, "body");
                            }
                            else
                            {
                                Verfy_ResponseInfo = reqobj.HttpPostCall(url_str, messstr, this.telephonecall);
                                resultCode = reqobj.connecterror;
                                if (resultCode != 0)
                                {
                                    errorCodestr = resultCode.ToString();
                                    errorInfostr = reqobj.connectstr;

                                    retjobj.Add("sealpdfpath", "");
                                    retjobj.Add("errorCode", errorCodestr);
                                    retjobj.Add("errorInfo", errorInfostr);
                                    string retjson = JsonConvert.SerializeObject(retjobj);
                                    return retjson;
                                }
                            }
                        }
                        else
                        {
                            Verfy_ResponseInfo = reqobj.HttpPostCall(url_str, messstr, this.telephonecall);
                            resultCode = reqobj.connecterror;
                            if (resultCode != 0)
                            {
                                errorCodestr = resultCode.ToString();
                                errorInfostr = reqobj.connectstr;

                                retjobj.Add("sealpdfpath", "");
                                retjobj.Add("errorCode", errorCodestr);
                                retjobj.Add("errorInfo", errorInfostr);
                                string retjson = JsonConvert.SerializeObject(retjobj);
                                return retjson;
                            }
                        }

                    }
                    else
                    {
                        // A proxy connection failure, shown by a nonzero connecterror, also falls
                        // back to the plain request rather than returning an error.
                        Verfy_ResponseInfo = reqobj.HttpPostCall(url_str, messstr, this.telephonecall);
                        resultCode = reqobj.connecterror;
                        if (resultCode != 0)
                        {
                            errorCodestr = resultCode.ToString();
                            errorInfostr = reqobj.connectstr;

                            retjobj.Add("sealpdfpath", "");
                            retjobj.Add("errorCode", errorCodestr);
                            retjobj.Add("errorInfo", errorInfostr);
                            string retjson = JsonConvert.SerializeObject(retjobj);
                            return retjson;
                        }
                    }
                }



                // jObjResponseInfo stays null when the response is empty; the empty check further
                // down returns -10 before the null could be used.
                JObject jObjResponseInfo = null;
                if (Verfy_ResponseInfo != "")
                {
                    try
                    {
                        // A response that is not valid JSON triggers one more plain post, even
                        // when the response already came from the plain route.
                        jObjResponseInfo = JObject.Parse(Verfy_ResponseInfo);
                    }
                    catch (Exception ex)
                    {
                        Verfy_ResponseInfo = reqobj.HttpPostCall(url_str, messstr, this.telephonecall);
                        resultCode = reqobj.connecterror;
                        if (resultCode != 0)
                        {
                            errorCodestr = resultCode.ToString();
                            errorInfostr = reqobj.connectstr;

                            retjobj.Add("sealpdfpath", "");
                            retjobj.Add("errorCode", errorCodestr);
                            retjobj.Add("errorInfo", errorInfostr);
                            string retjson = JsonConvert.SerializeObject(retjobj);
                            return retjson;
                        }

                        // An empty reply to the retry gives -10, and a reply that still fails to
                        // parse gives -96.
                        if (Verfy_ResponseInfo.Equals(""))
                        {
                            retqriderrorCodestr = "-10";
                            retqriderrorInfostr = "获取服务端返回的认证二维码响应信息为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                            retjobj.Add("qrid", "");
                            retjobj.Add("qrinfo", "");
                            retjobj.Add("qrimage", "");
                            retjobj.Add("errorCode", retqriderrorCodestr);
                            retjobj.Add("errorInfo", retqriderrorInfostr);
                            string retjson = JsonConvert.SerializeObject(retjobj);
                            return retjson;
                        }

                        try
                        {
                            jObjResponseInfo = JObject.Parse(Verfy_ResponseInfo);
                        }
                        catch (Exception e)
                        {
                            retqriderrorCodestr = "-96";
                            retqriderrorInfostr = "解析信息中的message_header节点失败，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                            retjobj.Add("qrid", "");
                            retjobj.Add("qrinfo", "");
                            retjobj.Add("qrimage", "");
                            retjobj.Add("errorCode", retqriderrorCodestr);
                            retjobj.Add("errorInfo", retqriderrorInfostr);
                            string retjson = JsonConvert.SerializeObject(retjobj);
                            return retjson;
                        }
                    }
                }

                // Handles an empty response left by the earlier routes (for example an empty
                // decrypted body) with the same -10 reply.
                if (Verfy_ResponseInfo.Equals(""))
                {
                    retqriderrorCodestr = "-10";
                    retqriderrorInfostr = "获取服务端返回的认证二维码响应信息为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                    retjobj.Add("qrid", "");
                    retjobj.Add("qrinfo", "");
                    retjobj.Add("qrimage", "");
                    retjobj.Add("errorCode", retqriderrorCodestr);
                    retjobj.Add("errorInfo", retqriderrorInfostr);
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }


                // The reply must contain message_header and message_content; a missing key gives
                // null from the indexer, and ToString on it throws, which is reported by the outer
                // catch as -1.
                String retResponseMessageInfo = jObjResponseInfo["message_header"].ToString();
                if (retResponseMessageInfo.Equals(""))
                {
                    retqriderrorCodestr = "-11";
                    retqriderrorInfostr = "获取服务端返回的认证二维码响应信息头为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                    retjobj.Add("qrid", "");
                    retjobj.Add("qrinfo", "");
                    retjobj.Add("qrimage", "");
                    retjobj.Add("errorCode", retqriderrorCodestr);
                    retjobj.Add("errorInfo", retqriderrorInfostr);
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                // With an empty message_content, the server's own errorCode and errorInfo from the
                // header are passed on, with the contact text added.
                string retResponsebodyInfo = jObjResponseInfo["message_content"].ToString();
                if (retResponsebodyInfo.Equals(""))
                {
                    JObject messheaderjsonobj = JObject.Parse(retResponseMessageInfo);
                    retqriderrorCodestr = messheaderjsonobj["errorCode"].ToString();
                    retqriderrorInfostr = messheaderjsonobj["errorInfo"].ToString();
                    retqriderrorInfostr = retqriderrorInfostr + "，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                    retjobj.Add("qrid", "");
                    retjobj.Add("qrinfo", "");
                    retjobj.Add("qrimage", "");
                    retjobj.Add("errorCode", retqriderrorCodestr);
                    retjobj.Add("errorInfo", retqriderrorInfostr);
                    string retjson = JsonConvert.SerializeObject(retjobj);
                    return retjson;
                }

                /*解析message_headerJson格式数据*/
                JObject messageheaderJsonObj = JObject.Parse(retResponseMessageInfo);
                // The header's errorCode decides the outcome: "0" reads the body, and any other
                // value is passed back as the result.
                retqriderrorCodestr = messageheaderJsonObj["errorCode"].ToString();
                retqriderrorInfostr = messageheaderJsonObj["errorInfo"].ToString();

                if (retqriderrorCodestr.Equals("0")) 
                {
                    /*解析bodyJson格式数据*/
                    JObject bodyJsonObj = JObject.Parse(retResponsebodyInfo);
                    // qrIdStr and qrInfoStr are assigned before the empty check, so an empty qrid
                    // is still written to the field even though -51 is returned.
                    this.qrIdStr = (string)bodyJsonObj["qrid"];
                    this.qrInfoStr = (string)bodyJsonObj["qrinfo"];
                    string retqrimageinfo = (string)bodyJsonObj["qrimage"];

                    if (this.qrIdStr == "")
                    {
                        retqriderrorCodestr = "-51";
                        retqriderrorInfostr = "从服务端中获取的qrid为空，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                        retjobj.Add("qrid", "");
                        retjobj.Add("qrinfo", "");
                        retjobj.Add("qrimage", "");
                        retjobj.Add("errorCode", retqriderrorCodestr);
                        retjobj.Add("errorInfo", retqriderrorInfostr);
                        string retjson = JsonConvert.SerializeObject(retjobj);
                        return retjson;
                    }

                    // On success errorCode is the header's "0" and errorInfo is the server's text,
                    // returned together with the QR data.
                    retjobj.Add("qrid", this.qrIdStr);
                    retjobj.Add("qrinfo", this.qrInfoStr);
                    retjobj.Add("qrimage", retqrimageinfo);
                    retjobj.Add("errorCode", retqriderrorCodestr);
                    retjobj.Add("errorInfo", retqriderrorInfostr);
                    string retjson2 = JsonConvert.SerializeObject(retjobj);
                    return retjson2;
                }

                // A nonzero header code goes back as-is, with the server's message followed by the
                // contact text.
                retqriderrorInfostr = retqriderrorInfostr + "，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";
                retjobj.Add("qrid", "");
                retjobj.Add("qrinfo", "");
                retjobj.Add("qrimage", "");
                retjobj.Add("errorCode", retqriderrorCodestr);
                retjobj.Add("errorInfo", retqriderrorInfostr);
                string retjson3 = JsonConvert.SerializeObject(retjobj);
                return retjson3;
            }
            catch (Exception ex1)
            {
                // The exception reply includes both the message and the stack trace, then the
                // contact text, with errorCode "-1" and empty QR fields.
                string exstr = "";
                exstr = exstr + ex1.Message;
                exstr = exstr + ex1.StackTrace;
                exstr = exstr + "，请重新操作，若还有问题请联系客服人员（" + this.telephonecall + "）处理！";

                retjobj.Add("qrid", "");
                retjobj.Add("qrinfo", "");
                retjobj.Add("qrimage", "");
                retjobj.Add("errorCode", "-1");
                retjobj.Add("errorInfo", exstr);
                string retjson = JsonConvert.SerializeObject(retjobj);
                return retjson;
            }
        }


    }
}
