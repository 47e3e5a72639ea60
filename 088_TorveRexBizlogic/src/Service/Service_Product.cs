/*
 * Queries a remote REST service for product data through JSON POST requests. Each public method
 * builds a parameter dictionary, wraps it under a "req" key and posts it with a UTF-8 WebClient.
 * It then reads the reply's "data" field back into entity types. The constructor fixes the base
 * URL and CID that both queries depend on.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using Newtonsoft.Json;
using System.Collections.Generic;

using System.Net;
using System.Text;

namespace TorveRex.Bizlogic.Service
{
    public class Service_Product
    {
        private string restUrl;
        private string CID;

        /// <summary>
        /// Shape of the list reply's "data" object; count is filled in but getHWList returns only
        /// productList.
        /// </summary>
        public class HWCustomResult
        {
            public List<ProductInfo> productList;
            public int count;
        }

        /// <summary>
        /// Nothing is caught here, so a failed request or a reply without a "data" key throws to
        /// the caller.
        /// </summary>
        public List<ProductInfo> getHWList(string ProductName, string BrandName, int PageSize, int PageIndex)
        {
            string url = restUrl + "HawaiiService/view/QueryProductService";
            IDictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("CID", CID);
            paras.Add("ProductName", ProductName);
            paras.Add("ProductGuid", "");
            paras.Add("BrandSetId", BrandName);
            paras.Add("PageStart", PageIndex);
            paras.Add("PageSize", PageSize);
            JSONHelper.JsonSerializer(paras);

            IDictionary<string, object> paraSecond = new Dictionary<string, object>();
            // The service expects the parameters nested one level down, e.g.
            // {"req":{"CID":...,"ProductName":...,"PageStart":...}}.
            paraSecond["req"] = paras;


            string json = JSONHelper.JsonSerializer(paraSecond);
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";//采取POST方式必须加的header，如果改为GET方式的话就去掉这句话即可  
            wc.Encoding = Encoding.UTF8;//设置utf-8编码  
            string result = wc.UploadString(url, "POST", json);
            wc.Dispose();
            // The "data" value is turned back into a JSON string and parsed a second time, into
            // HWCustomResult.
            string hwJson = JSONHelper.DeserializeObject<Dictionary<string, object>>(result)["data"].ToString();
            return JSONHelper.DeserializeObject<HWCustomResult>(hwJson).productList;
        }

        public ProductInfo getProductDetail(string ProductGuid)
        {
            string url = restUrl + "HawaiiService/view/QueryProductDetail";
            IDictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("ProductGuid", ProductGuid);
            JSONHelper.JsonSerializer(paras);

            IDictionary<string, object> paraSecond = new Dictionary<string, object>();
            paraSecond["req"] = paras;


            string json = JSONHelper.JsonSerializer(paraSecond);
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";//采取POST方式必须加的header，如果改为GET方式的话就去掉这句话即可  
            wc.Encoding = Encoding.UTF8;//设置utf-8编码  
            string result = wc.UploadString(url, "POST", json);
            wc.Dispose();
            // Unlike the list query, an unparsable reply or a missing "data" key yields an empty
            // ProductInfo rather than an exception; network errors from UploadString still throw.
            ProductInfo productInfo;
            try
            {
                productInfo = JSONHelper.DeserializeObject<ProductInfo>(JSONHelper.DeserializeObject<Dictionary<string, object>>(result)["data"].ToString());
            }
            catch
            {
                productInfo = new ProductInfo();
            }
            return productInfo;
        }

        public Service_Product()
        {
            restUrl = "https://service.example/rest/";
            CID = "YOUR_CID";
        }
    }

}
