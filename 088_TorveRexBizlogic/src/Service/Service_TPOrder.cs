// Written for TorveRex.Bizlogic: the tool-order service (081 frmToolOrder GetPaidOrders,
// frmToolInvoiceApply PostInvoice; 061's Service_TPOrder_JS derives it). Written from those callers and
// from Service_TPOrder_JS's call shape: JSON posted to BasicDB.TP_PaymentRestUrl, reply
// {"status":{"code","text"},"custom":...}, code "0" a refusal. With no service address or no answer the
// call fails with the message the caller shows.
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public partial class Service_TPOrder
    {
        /// <summary>The signed-in user's paid tool orders, filtered by searchKey. On failure result holds
        /// the message and the list is empty.</summary>
        public List<PaymentInvoice> GetPaidOrders(string searchKey, ref string result)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>
            {
                { "UserGuid", AdvanceTBGlobalInfo.gUser == null ? "" : AdvanceTBGlobalInfo.gUser.UserGuid },
                { "SearchKey", searchKey ?? "" }
            };
            string custom = Post("getPaidOrders", postData, ref result);
            if (custom == null)
            {
                return new List<PaymentInvoice>();
            }
            return JSONHelper.DeserializeObject<List<PaymentInvoice>>(custom) ?? new List<PaymentInvoice>();
        }

        /// <summary>Applies for the invoice of an order; false (message set) when the service refuses or
        /// does not answer.</summary>
        public bool PostInvoice(Dictionary<string, string> dicParams, ref string message)
        {
            return Post("postInvoice", dicParams, ref message) != null;
        }

        /// <summary>Posts to the order service; the reply's custom part as text, or null with message set.</summary>
        private static string Post(string method, Dictionary<string, string> postData, ref string message)
        {
            string restUrl = BasicDB.Instance.TP_PaymentRestUrl;
            if (string.IsNullOrEmpty(restUrl))
            {
                message = "订单服务不可用";
                return null;
            }
            try
            {
                string reply = ComFunction.InvokePost(restUrl + "/rest/tporderService/" + method, JSONHelper.JsonSerializer(postData));
                if (string.IsNullOrEmpty(reply) || !reply.StartsWith("{"))
                {
                    message = "订单服务不可用";
                    return null;
                }
                Dictionary<string, object> res = JSONHelper.DeserializeObject<Dictionary<string, object>>(reply);
                Dictionary<string, object> status = JSONHelper.DeserializeObject<Dictionary<string, object>>(res["status"].ToString());
                if (status["code"].ToString() == "0")
                {
                    message = status["text"].ToString();
                    return null;
                }
                return res.ContainsKey("custom") && res["custom"] != null ? res["custom"].ToString() : "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex.Message);
                message = "订单服务不可用";
                return null;
            }
        }
    }
}
