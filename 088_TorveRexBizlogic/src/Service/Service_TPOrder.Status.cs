// Written for TorveRex.Bizlogic: the order-status query of the tool-order service (052
// frmPayment, 061 frmPaymentResult; 061's Service_TPOrder_JS hides it with its area's own). Written
// from Service_TPOrder_JS: the open project's tender and section are posted to the order service,
// whose custom part is the PaymentInfo; the amount text and the paid flag are made as there. Any
// failure gives RestResult false with the message.
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public partial class Service_TPOrder
    {
        /// <summary>The payment state of the open project's order.</summary>
        public PaymentInfo GetOrderStatus(TBContext tBContext)
        {
            PaymentInfo paymentInfo = new PaymentInfo();
            try
            {
                if (tBContext == null || tBContext.ProjectFileInfo.CurrentProject == null)
                {
                    throw new Exception("标段参数异常");
                }
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    { "UseZBFileGuid", tBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid },
                    { "BiaoDuanNo", tBContext.ProjectFileInfo.CurrentProject.GCBH }
                };
                string message = "";
                string custom = Post("getOrderStatus", postData, ref message);
                if (custom == null)
                {
                    throw new Exception(message);
                }
                if (string.IsNullOrEmpty(custom))
                {
                    throw new Exception("未查询到订单记录");
                }
                paymentInfo = JSONHelper.DeserializeObject<PaymentInfo>(custom);
                paymentInfo.RestResult = true;
                paymentInfo.JinEInfo = "";
                if (!string.IsNullOrEmpty(paymentInfo.ShouFeiMoney))
                {
                    paymentInfo.JinEInfo += paymentInfo.ShouFeiMoney + "元";
                }
                if (!string.IsNullOrEmpty(paymentInfo.ShouXuMoney))
                {
                    paymentInfo.JinEInfo += "（含" + paymentInfo.ShouXuMoney + "元支付手续费）";
                }
                else if (!BasicDB.Instance.IsHideServiceCharge)
                {
                    paymentInfo.JinEInfo += "(不含手续费)";
                }
                paymentInfo.PaidSuccess = paymentInfo.IsZhiFu == "1";
                if (!paymentInfo.PaidSuccess && string.IsNullOrEmpty(paymentInfo.ZhiFuUrl))
                {
                    throw new Exception("接口系统异常");
                }
                return paymentInfo;
            }
            catch (Exception ex)
            {
                paymentInfo.RestResult = false;
                paymentInfo.ReturnMsg = ex.Message;
                return paymentInfo;
            }
        }
    }
}
