/*
 * Sends a task-reminder request to a remote service, with its fields encrypted. The constructor
 * sets the service names and calls init, which loads the SM4 key and IV from the client
 * configuration. sendGuid then encrypts the user id and tip text with those values, checks the
 * parameter map and posts it to the Guide endpoint. Finally it fills the returned object's header
 * from the response.
 */
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.iface;
using System;
using System.Collections.Generic;
using Alvorio.Minonor.Api.ztb.api.client.config;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Alvorio.Minonor.Api.ztb.api.client.exception;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    /// <summary>
    /// 交易指挥接口
    /// </summary>
    public class JYZWService : DCBaseApi, IJYZWService
    {

        /// <summary>
        /// SM4 key and IV that sendGuid uses to encrypt every field; init fills them once and each
        /// later call reuses them.
        /// </summary>
        private string epaas_client_secret;
        private String epaas_client_iv;

        /**
      * 构造函数
      * 初始化 接口类名
      */
        public JYZWService()
        {
            // Both names are looked up with the same key; if that key is missing from a map, the
            // dictionary indexer throws KeyNotFoundException.
            saasServiceName = RentarenSEnum.ServiceName.ServiceNameMap[MqcEUpZ0c5SysMuN3g.DRBQibpwk99()].ToString();
            saasSubServiceName = RentarenSEnum.SubServiceName.SubServiceNameMap[MqcEUpZ0c5SysMuN3g.DRBQibpwk99()].ToString();
            //初始化
            init();
        }
        /** 初始化 加密参数 */

        public void init()
        {
            // Reads the client configuration only when either value is blank, so calling init
            // again keeps values already loaded.
            if (StringUtil.isBlank(epaas_client_iv) || StringUtil.isBlank(epaas_client_secret))
            {
                ApiClientProperties.Client client = getMinonorClient();
                epaas_client_iv = client.getEpaasClientIv();
                epaas_client_secret = client.getEpaasClientSecret();
                // If the configuration lacks the IV or the secret, construction fails with
                // ApiClientException instead of encrypting with a blank key.
                if (StringUtil.isBlank(epaas_client_iv) || StringUtil.isBlank(epaas_client_secret))
                    throw new ApiClientException(MqcEUpZ0c5SysMuN3g.vvyFeqKXPrE());
            }
        }
        /**
         * 办件提醒接口
         */
        public MinonorRentarenSObject sendGuid(GuidRequest request)
        {
            MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                // A null request gets an error header and makes no network call.
                return setErrorRequest(minonorRentarenSObject);
            }
            //加密参数 USERGUID
            String _userguid = DCCryptoUtil.doSm4EncryptJson(request.getUserguid(), epaas_client_secret, epaas_client_iv);
            //加密参数 TIPINFO
            String _tipinfo = DCCryptoUtil.doSm4EncryptJson(request.getTipinfo(), epaas_client_secret, epaas_client_iv);
            //封装参数
            Dictionary<string, Object> reqMap = new Dictionary<string, Object>()
			{
                { MqcEUpZ0c5SysMuN3g.TszMh09x() , _userguid },
				{ MqcEUpZ0c5SysMuN3g.EZRRgequ0Sz() , _tipinfo }
            };
            //检查参数 不对返回请求头
            string errorResultCode = checkParam(reqMap);
            // A non-empty code from checkParam means a field failed validation, so nothing is
            // posted.
            if (!string.IsNullOrEmpty(errorResultCode))
            {
                minonorRentarenSObject.setHeader(getHeader(errorResultCode, RentarenSEnum.ErrorCode.message_1));
                return minonorRentarenSObject;
            }
            //请求
            String result = post(DCConfig.Guide, reqMap);
            //结果返回
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            // getFrameHeader parses the raw post result into the header of the returned object.
            getFrameHeader(minonorRentarenSObject, header, result);
            return minonorRentarenSObject;
        }


    }
}
