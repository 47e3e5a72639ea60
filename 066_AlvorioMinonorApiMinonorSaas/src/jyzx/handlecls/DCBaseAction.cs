/*
 * Holds the parts shared by the DC actions. getEnterpriseObject is the IDCEnterprise method that
 * each subclass overrides to parse its response, and getAttachListObject is what they call on each
 * entry's attachment array. For every attachment it reads guid, code and check result from
 * baseinfo, and keeps attachstream as raw text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls
{
   public class DCBaseAction:IDCEnterprise
    {

        // <summary>
        /// 获取扩展材料信息
        /// </summary>
        /// <param name="attachList">扩展材料</param>
        /// <returns></returns>
        public List<AttachListObject> getAttachListObject(JArray attachList)
        {

            // The list is created before the check, so a null or empty attachList returns an empty
            // list rather than null.
            List<AttachListObject> result = new List<AttachListObject>();
            if (attachList != null && attachList.Count > 0)
            {

                for (int i = 0; i < attachList.Count; i++)
                {
                    AttachListObject attachlistObject = new AttachListObject();
                    // Each element is reparsed from its text, so an element that is not a JSON
                    // object makes JObject.Parse throw.
                    var attachListObject = JObject.Parse(attachList[i].ToString());

                    //扩展材料信息
                    AttachInfo attachInfo = new AttachInfo();
                    var attachLists = JObject.Parse(attachListObject["baseinfo"].ToString());
                    // attachguid and attachcode must be present; a missing key means ToString is
                    // called on null and throws NullReferenceException.
                    attachInfo.setAttachGuid(attachLists["attachguid"].ToString());
                    attachInfo.setAttachCode(attachLists["attachcode"].ToString());
                    // 扩展材料校验信息
                    string checkResult = attachLists["checkresult"].ToString();

                    // Because checkresult is read through ToString, both a nested object and a
                    // string holding JSON deserialize into OCRCheckResult with Newtonsoft.
                    OCRCheckResult ocrResult = JsonConvert.DeserializeObject<OCRCheckResult>(checkResult);
                    attachInfo.setCheckResult(ocrResult);


                    // The attachment stream is stored exactly as received, with no decoding or
                    // decryption here.
                    string stream = attachListObject["attachstream"].ToString();
                    attachlistObject.setAttachInfo(attachInfo);
                    attachlistObject.setAttachstream(stream);

                    // Output order matches input order, one AttachListObject per element.
                    result.Add(attachlistObject);
                }
            }

            return result;
        }


        // 总体的Interface接口定义


        /// <summary>
        /// 默认实现 不解析企业对象，返回 null
        /// </summary>
        /// <returns></returns>
        public virtual EnterpriseObject getEnterpriseObject(JObject obj, string appSecret, string iv)
        {
            // Returns null without reading its arguments. The DC actions declare their own method
            // with this signature, overriding this one.
            return null;
        }
    }
}
