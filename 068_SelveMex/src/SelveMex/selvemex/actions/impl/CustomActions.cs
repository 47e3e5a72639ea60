/*
 * Two PDF queries for the action layer, each reading a JSON request with pdfpath and keyword from
 * basereq.request. One scans every page for the keyword through KeyFindUtil and returns the
 * matching page numbers. The other asks SelveMexApi to verify the seals in the PDF and flattens
 * each signature into a map of signer, position, reason and region, copying certificates from the
 * signatures they reference. Both log an exception's stack trace and still return success with
 * whatever was gathered before the failure.
 */
using System.Collections.Generic;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Newtonsoft.Json;
using iTextSharp.text.pdf;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean.sign.impl;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.utils;

namespace SelveMex.selvemex.actions.impl
{
    class CustomActions : BaseActions
    {
        public override void init(Dictionary<string, object> actionContext)
        {
         
        }

        /// <summary>
        /// 根据关键字找到对应的pdf页码
        /// </summary>
        /// <param name="basereq"></param>
        /// <returns></returns>
        public BaseResp getKeyWordPage(BaseReq basereq)
        {
            CustomActionReq req = JsonConvert.DeserializeObject<CustomActionReq>(basereq.request.ToString());
            Dictionary<string, object> returnMap = new Dictionary<string, object>();
            List<int> pageNoList = new List<int>();
            PdfReader reader = null;
            try
            {
                reader = new PdfReader(req.pdfpath);
                if (reader == null)
                {
                    throw new Exception("没有找到PDF文档~");
                }
                // PdfReader pages are 1-based, so the loop runs through NumberOfPages inclusive; a
                // keyword on pages 2 and 5 of a six-page file yields [2, 5].
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    if (KeyFindUtil.matchPage(reader, i, req.keyword).Count > 0)
                    {
                        pageNoList.Add(i);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is only logged, so the method still returns success with the pages
                // found up to the failure, which may be an empty list.
                SelveMexApi.WriteLog(SelveMexApi.LogLevel.Error, e.StackTrace);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            returnMap.Add("pageNoList", pageNoList);
            // The result is serialized to a JSON string here, while getQzInfo passes its map to
            // success unserialized.
            return success(JsonConvert.SerializeObject(returnMap));
        }

        //获取签章信息
        public BaseResp getQzInfo(BaseReq basereq)
        {
            CustomActionReq req = JsonConvert.DeserializeObject<CustomActionReq>(basereq.request.ToString());
            List<Dictionary<string, object>> qzInfos = new List<Dictionary<string, object>>();
            Dictionary<string, object> returnMap = new Dictionary<string, object>();
            try
            {
                string sealResultStr = SelveMexApi.verifyValidOfPDFSeal(req.pdfpath);
                if (!String.IsNullOrEmpty(sealResultStr))
                {
                    List<SignatureInfo> sealInfos = JsonConvert.DeserializeObject<List<SignatureInfo>>(sealResultStr);
                    Dictionary<string, SignatureInfo> signInfoMap = new Dictionary<string, SignatureInfo>();
                    //以 refid 为key，创建 map
                    for (var i = 0; i < sealInfos.Count; i++)
                    {
                        SignatureInfo sinfo = sealInfos[i];
                        SignatureInfo refinfo = null;
                        // A signature without ref_id carries its own certificate and is keyed by
                        // signid. The indexer overwrites, so an entry that the scan below already
                        // added causes no duplicate-key error.
                        if (string.IsNullOrEmpty(sinfo.ref_id))
                        {
                            signInfoMap[sinfo.signid] = sinfo;
                            refinfo = sinfo;
                        }
                        else
                        {
                            // The referenced signature may come later in the list, so it is found
                            // by a linear scan. For [A(ref_id=B), B], B is added while A is
                            // processed, and A then takes B's cert. If no signid matches, the
                            // lookup below throws and the catch ends the loop.
                            if (!signInfoMap.ContainsKey(sinfo.ref_id))
                            {
                                foreach (SignatureInfo sinfotoput in sealInfos)
                                {
                                    if (sinfotoput.signid.Equals(sinfo.ref_id))
                                    {
                                        signInfoMap.Add(sinfotoput.signid, sinfotoput);
                                        break;
                                    }
                                }
                            }
                            refinfo = signInfoMap[sinfo.ref_id];
                            sinfo.cert = refinfo.cert;
                        }
                        Dictionary<string, object> item = new Dictionary<string, object>();
                        item.Add("inspeciname", sinfo.cert.signer);
                        item.Add("position", sinfo.pos);
                        // ext must hold both the reason and region keys; a missing one throws and
                        // skips the remaining signatures.
                        item.Add("reason", sinfo.ext["reason"]);
                        item.Add("region", sinfo.ext["region"]);
                        qzInfos.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                SelveMexApi.WriteLog(SelveMexApi.LogLevel.Error, e.StackTrace);
            }
            returnMap.Add("qzInfo", qzInfos);
            return success(returnMap);
        }

    }
}
