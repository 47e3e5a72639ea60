/*
 * Exposes EpHXMcertService operations as actions. init creates the service, and each method passes
 * the raw basereq.request unchanged to the matching service call and wraps the result with
 * success. Because hxservice is assigned only in init, init must run before any action is invoked.
 */
using SelveMex.selvemex.bean;
using SelveMex.selvemex.service;
using System.Collections.Generic;
using SelveMex.selvemex.utils;
using Newtonsoft.Json;

namespace SelveMex.selvemex.actions.impl
{
    public class EpHXMcertActions : BaseActions
    {
        /// <summary>
        /// Shared by every action. The service's return value is handed to success with no checking
        /// in this class.
        /// </summary>
        private EpHXMcertService hxservice;
        public override void init(Dictionary<string, object> actionContext)
        {
            hxservice = new EpHXMcertService();
        }

        //生成二维码base64
        public BaseResp createQR(BaseReq basereq)
        {
            return this.success(hxservice.creatQR(basereq.request));
        }

        //查询二维码验证结果
        public BaseResp queryQRresult(BaseReq basereq)
        {
            return this.success(hxservice.queryQRresult(basereq.request));
        }

        //经办人录入
        public BaseResp setUserInfo(BaseReq basereq)
        {
            return this.success(hxservice.setUserInfo(basereq.request));
        }

        //证书类型录入
        public BaseResp setCertType(BaseReq basereq)
        {
            return this.success(hxservice.setCertType(basereq.request));
        }

        //启动PC端BS架构应用程序
        public BaseResp initLocalSvr(BaseReq basereq)
        {
            return this.success(hxservice.initLocalSvr(basereq.request));
        }

        //转签验签
        public BaseResp encryptData(BaseReq basereq)
        {
            return this.success(hxservice.encryptData(basereq.request));
        }

        public BaseResp verifySigned(BaseReq basereq)
        {
            return this.success(hxservice.verifySigned(basereq.request));
        }

    }
}
