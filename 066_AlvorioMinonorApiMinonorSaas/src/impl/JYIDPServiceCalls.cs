using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    /// <summary>
    /// The JYIDPService calls MinonorRentarenSClient (.2.cs) makes that JYIDPService.cs lacks,
    /// written after getExchangeRate: check the parameters, post to the DCConfig path, read "data"
    /// when the reply header reports success.
    /// </summary>
    public partial class JYIDPService
    {
        private delegate void ReadData(MinonorRentarenSObject response, JObject data);

        private MinonorRentarenSObject call(string url, Dictionary<string, object> dictionary, ReadData read)
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            string validateMessage = checkParam(dictionary);
            if (!string.IsNullOrEmpty(validateMessage))
            {
                responseClass.setHeader(getHeader(validateMessage, RentarenSEnum.RESPONSE_STATUSCODE.PARAMERROR.ToString()));
                return responseClass;
            }
            string responseJson = post(url, dictionary);
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            JObject responseObject = getFrameHeader(responseClass, header, responseJson);
            if (responseObject != null && DCBaseApi.toStringValueReturnEnum(RentarenSEnum.RESPONSE_STATUSCODE.SUCCESS.ToString()).Equals(header.getCode()))
            {
                read(responseClass, JObject.Parse(responseObject["data"].ToString()));
            }
            return responseClass;
        }

        //获取手机号归属地
        public MinonorRentarenSObject getPhoneArea(IDPPhoneAreaRequest request)
        {
            if (request == null)
                return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getPhoneArea, new Dictionary<string, object> { { "phone", request.getPhone() } }, (response, data) =>
            {
                var obj = new IDPPhoneAreaObject();
                obj.setZip(getJSONString("zip", data));
                obj.setProvince(getJSONString("province", data));
                obj.setCity(getJSONString("city", data));
                obj.setCompany(getJSONString("company", data));
                obj.setAreacode(getJSONString("areacode", data));
                obj.setCard(getJSONString("card", data));
                response.setIdpphoneAreaObject(obj);
            });
        }

        //查询银行行号
        public MinonorRentarenSObject getBankHanghao(IDPBidinfoAwardinfoRequest request)
        {
            if (request == null)
                return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getBankHanghao, new Dictionary<string, object> { { "bankname", request.getBankname() } }, (response, data) =>
            {
                var obj = new IDPBidinfoAwardinfoObject();
                obj.setHanghao(getJSONString("hanghao", data));
                response.setBidinfoAwardinfoObject(obj);
            });
        }

        //获取统计分析结果
        public MinonorRentarenSObject getStatisticalRes(IDPStatisticsRequest request)
        {
            if (request == null)
                return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getStatisticsInfo, new Dictionary<string, object> { { "abilitytype", request.getAbilitytype() } }, (response, data) =>
            {
                var obj = new IDPStatisticsObject();
                obj.setAbilityNum(getJSONString("abilitynum", data));
                obj.setTotalUsed(getJSONString("totalused", data));
                obj.setAbilityFrequency(getJSONString("abilityfrequency", data));
                obj.setPlatformNum(getJSONString("platformnum", data));
                obj.setUsedPerDay(getJSONString("usedperday", data));
                response.setiDPStatisticsObject(obj);
            });
        }

        //工商_实性化认证_通过企业名称获取企业信息
        public MinonorRentarenSObject getEnterpriseinfo(IDPQxbBasicinfoRequest request)
        {
            if (request == null)
                return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getEnterpriseinfo, new Dictionary<string, object> {
                { "enterprisename", request.getEnterprisename() }, { "unitorgnum", request.getUnitorgnum() } }, (response, data) =>
            {
                var obj = new IDPQxbBasicinfoObject();
                obj.setEnterprisename(getJSONString("enterprisename", data));
                obj.setUnitorgnum(getJSONString("unitorgnum", data));
                obj.setErrormsg(getJSONString("errormsg", data));
                response.setIdpQxbBasicinfoObject(obj);
            });
        }
    }

    /// <summary>
    /// The common trader calls (getIPAddress) MinonorRentarenSClient makes, through the gateway.
    /// </summary>
    public class CommonService : DCBaseApi
    {
        public CommonService()
        {
            saasServiceName = RentarenSEnum.ServiceName.ServiceNameMap[RentarenSEnum.ServiceName.MINONOR].ToString();
            saasSubServiceName = "";
        }

        //查看IP
        public MinonorRentarenSObject getIPAddress()
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            string responseJson = post(DCConfig.getIPAddress, new Dictionary<string, object>());
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            JObject responseObject = getFrameHeader(responseClass, header, responseJson);
            if (responseObject != null && isSuccess(responseObject, header))
            {
                var obj = new IDPIPAddressResultObject();
                obj.setIp(getJSONString("ip", JObject.Parse(responseObject["data"].ToString())));
                responseClass.setIDPIPAddressResultObject(obj);
            }
            return responseClass;
        }
    }
}
