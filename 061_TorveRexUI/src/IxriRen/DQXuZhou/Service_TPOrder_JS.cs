/*
 * Looks up the payment order for the current bid section and turns the reply into a PaymentInfo
 * for display. It checks the project and the network, then has the CA lock sign a random number.
 * The signature, certificate and project identifiers go to a web service when
 * TP_PaymentWebServiceUrl is set, or otherwise to a REST endpoint. The reply must be JSON with a
 * status code other than "0" and a non-empty "custom" payload; that payload becomes the
 * PaymentInfo, whose amount text and paid flag are then filled in. Every failure is caught and
 * returned with RestResult false and the message in ReturnMsg.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.IxriRen.DQXuZhou
{
    public class Service_TPOrder_JS : Bizlogic.Service.Service_TPOrder
    {
        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it. Callers
        /// holding a Service_TPOrder reference run the base version, not this one.
        /// </summary>
        public new PaymentInfo GetOrderStatus(TBContext tBContext)
        {
            PaymentInfo paymentInfo = new PaymentInfo();
            // Keeps this text if the catch runs before any reply arrives, so the log still gets an
            // entry.
            string restLog = "无接口结果";
            try
            {
                if (tBContext == null ||
                    tBContext.ProjectFileInfo.CurrentProject == null)
                {
                    throw new Exception("标段参数异常");
                }
                if (!ComFunction.IsNetConnect())
                {
                    throw new Exception("网络异常");
                }
                // The lock signs this random number, and the number is sent next to its signature
                // as OrgData.
                string orgData = new Random().Next().ToString();
                tBContext.ZtbCaExternalProxy.CurrentAction = "获取信息";
                var ztbCerInof = tBContext.ZtbCaExternalProxy.GetCertInfo("SignData★GetCertConext★GetCertEncrypt★GetCertUnitName★GetCertSN", new Dictionary<string, string>() { { "SignData", orgData } });
                if (string.IsNullOrEmpty(ztbCerInof.SignData))
                {
                    throw new Exception("锁信息读取异常，请检查锁状态是否正常。");
                }
                string UseZBFileGuid = tBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                string BiaoDuanNo = tBContext.ProjectFileInfo.CurrentProject.GCBH;
                string OrgData = orgData;
                string SignCert = ztbCerInof.CertConext;
                string SignData = ztbCerInof.SignData;
                // CAType comes from the active CA context when there is one, and otherwise from
                // the bid's stored CA type.
                string CAType = tBContext.CAContext == null ? tBContext.BasicDB.Bid_CAType.ToString() : tBContext.CAContext.CAType.ToString();
                string SoftName = string.IsNullOrEmpty(AlvorioWinLib.Common.AppSetting.ConfigGetValue("TP_SoftName")) ? "Alvorio" : AlvorioWinLib.Common.AppSetting.ConfigGetValue("TP_SoftName");
                var postData = new Dictionary<string, string> { { "UseZBFileGuid", UseZBFileGuid }, { "OrgData", OrgData }, { "SignCert", SignCert }, { "SignData", SignData }, { "CAType", CAType }, { "BiaoDuanNo", BiaoDuanNo }, { "SoftName", SoftName } };
                new Bizlogic.Helper.PostInfoHelper().AddLogAndZip("[Service_TPOrder.GetOrderStatus]", Bizlogic.Common.JSONHelper.JsonSerializer(postData));

                //接口调用
                string url;
                string dataModel="";
                if (!string.IsNullOrEmpty(Bizlogic.global.BasicDB.Instance.TP_PaymentWebServiceUrl))//NET方式
                {
                    dataModel = "Net";
                    // Only the web service call carries DogNum, the certificate serial number; the
                    // REST body leaves it out.
                    postData.Add("DogNum", ztbCerInof.CertSN);
                    var infoEncryptData = Bizlogic.Common.JSONHelper.JsonSerializer(postData);
                    url = Bizlogic.global.BasicDB.Instance.TP_PaymentWebServiceUrl;
                    restLog = ComFunction.InvokeWebService(url, "TPOrderService", "getOrderStatus", new object[] { infoEncryptData }).ToString();
                }
                else
                {
                    dataModel = "JAVA";
                    url = Bizlogic.global.BasicDB.Instance.TP_PaymentRestUrl + "/rest/xuzhou/tporderService/getOrderStatus";
                    restLog = ComFunction.InvokePost(url, Bizlogic.Common.JSONHelper.JsonSerializer(postData));
                }
                Bizlogic.Golobal.Log.Error(restLog);
                // A reply that is not JSON, such as a plain message, is logged and thrown, with
                // the reply text as the message.
                if (!restLog.StartsWith("{"))
                {
                    Bizlogic.Golobal.Log.Error("DIRECTURL:" + url);
                    Bizlogic.Golobal.Log.Error("DIRECTRESULT:" + restLog);
                    throw new Exception(restLog);
                }
                var resOfInvokePost = Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(restLog);
                var resOfInvokePostStatus = Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(resOfInvokePost["status"].ToString());
                // A status code of "0" means the request was refused, and the status "text"
                // becomes the returned message.
                if (resOfInvokePostStatus["code"].ToString() == "0")
                {
                    Bizlogic.Golobal.Log.Error("INDIRECTURL:" + url);
                    Bizlogic.Golobal.Log.Error("INDIRECTRESULT:" + restLog);
                    throw new Exception(resOfInvokePostStatus["text"].ToString());
                }
                if (string.IsNullOrEmpty(resOfInvokePost["custom"].ToString()))
                {
                    throw new Exception("未查询到订单记录");
                }
                paymentInfo = Bizlogic.Common.JSONHelper.DeserializeObject<PaymentInfo>(resOfInvokePost["custom"].ToString());
                paymentInfo.RestResult = true;
               
                // For example, ShouFeiMoney "100" with ShouXuMoney "2" gives "100元（含2元支付手续费）".
                // With no ShouXuMoney and the fee not hidden, it gives "100元(不含手续费)".
                paymentInfo.JinEInfo = "";
                if(!string.IsNullOrEmpty(paymentInfo.ShouFeiMoney))
                {
                    paymentInfo.JinEInfo += paymentInfo.ShouFeiMoney + "元";
                }
                if (!string.IsNullOrEmpty(paymentInfo.ShouXuMoney))
                {
                    paymentInfo.JinEInfo += "（含" + paymentInfo.ShouXuMoney + "元支付手续费）";
                }
                else if (!TorveRex.Bizlogic.@global.BasicDB.Instance.IsHideServiceCharge)
                {
                    paymentInfo.JinEInfo += "(不含手续费)";
                }

                if (paymentInfo.IsZhiFu == "1")
                {
                    paymentInfo.PaidSuccess = true;
                }
                else
                {
                    // An unpaid order must carry a payment URL, and in REST mode also a payment
                    // number. Otherwise it is reported as an interface error.
                    if ((dataModel == "JAVA" && string.IsNullOrEmpty(paymentInfo.PaymentNo)) || string.IsNullOrEmpty(paymentInfo.ZhiFuUrl))
                    {
                        throw new Exception("接口系统异常");
                    }
                    paymentInfo.PaidSuccess = false;
                }
                return paymentInfo;
            }
            catch (Exception ex)
            {
                // If the failure happens after the payload was parsed, the returned object keeps
                // the parsed fields but has RestResult false.
                paymentInfo.RestResult = false;
                paymentInfo.ReturnMsg = ex.Message;
                Bizlogic.Golobal.Log.Error(restLog);
                return paymentInfo;
            }
        }
        

        /// <summary>
        /// Nested type returned by GetOrderStatus. It extends the shared entity with PaymentAmount,
        /// which this method never sets.
        /// </summary>
        public class PaymentInfo : Bizlogic.Entities.PaymentInfo
        {
            public string PaymentAmount { get; set; }

           
        }
    }
}
