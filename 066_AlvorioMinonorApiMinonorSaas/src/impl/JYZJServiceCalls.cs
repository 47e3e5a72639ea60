using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    /// <summary>
    /// The JYZJService calls MinonorRentarenSClient (.2.cs) makes that JYZJService.cs lacks, written
    /// after its own calls: check the parameters, post to the DCConfig path, read "custom" when the
    /// reply header reports success.
    /// </summary>
    public partial class JYZJService
    {
        private delegate void ReadCustom(MinonorRentarenSObject response, JObject custom);

        private MinonorRentarenSObject call(string url, Dictionary<string, object> map, ReadCustom read, string filepath = null, bool check = true)
        {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            string errMsg = check ? checkParam(map) : "";
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            string res = filepath == null ? post(url, map) : postEncrypted(url, map, filepath);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);
            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode()) && read != null) {
                read(eRentarenSObject, JObject.Parse(json["custom"].ToString()));
            }
            return eRentarenSObject;
        }

        //招标文件解析
        public MinonorRentarenSObject ExtractAnBiaoYaoQiu(ExtractAnBiaoYaoQiuRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.extractAnBiaoYaoQiu, new Dictionary<string, object> { { "content", request.getContent() } },
                (result, custom) => result.setAnBiaoYaoQiuResult(getJSONString("data", custom)));
        }

        //英审会否定词检查: like checkNegative, to the YSHJ path
        public MinonorRentarenSObject checkYSHJNegative(NegativeRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            var map = new Dictionary<string, object> {
                { "datarowguid", request.getDatarowguid() }, { "filename", request.getFilename() },
                { "filetype", request.getFiletype() }, { "industrytype", request.getIndustrytype() } };
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            // templatename is optional, so it is added after validation.
            map.Add("templatename", request.getTemplatename());
            return call(DCConfig.sendApplyForYSHJNegative, map, null, request.getFilepath(), false);
        }

        //英审会否定词明细: like getNegativeList, with the YSHJ fields
        public MinonorRentarenSObject getYSHJNegativeList(NegativeRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getCheckInfoForYSHJNegative, new Dictionary<string, object> { { "datarowguid", request.getDatarowguid() } }, (result, custom) => {
                JArray arr = JArray.Parse(custom["data"].ToString());
                List<NegativeYSHJObject> dataList = new List<NegativeYSHJObject>();
                for (int i = 0; i < arr.Count; i++) {
                    var one = JObject.Parse(arr[i].ToString());
                    var item = new NegativeYSHJObject();
                    item.setNegativeno(getJSONString("negativeno", one));
                    item.setChaptertitle(getJSONString("chaptertitle", one));
                    item.setDisablecontentname(getJSONString("disablecontentname", one));
                    item.setAbnormalcontent(getJSONString("abnormalcontent", one));
                    item.setExtendinfo(getJSONString("extendinfo", one));
                    item.setBlock(getJSONString("block", one));
                    item.setOriginals(getJSONString("originals", one));
                    item.setExplanation(getJSONString("explanation", one));
                    item.setLaw_basis(getJSONString("law_basis", one));
                    item.setFocus(getJSONString("focus", one));
                    item.setJudgment_basis(getJSONString("judgment_basis", one));
                    dataList.Add(item);
                }
                result.setNegativeYSHJlst(dataList);
            });
        }

        //人脸比对
        public MinonorRentarenSObject compareFace(CompareFaceRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            var map = new Dictionary<string, object> {
                { "imageurla", request.getImageurla() }, { "imageurlb", request.getImageurlb() },
                { "imagebase64a", request.getImagebase64a() }, { "imagebase64b", request.getImagebase64b() } };
            // Either the urls or the base64 images are given, so no field is required.
            return call(DCConfig.compareFaceDat, map, (result, custom) => {
                var obj = new CompareFaceObject();
                obj.setResult(getJSONString("data", custom));
                result.setCompareFaceObject(obj);
            }, null, false);
        }

        //公式评分法-获取初始信息
        public MinonorRentarenSObject getPFDInfo(TPAssistBidPFDRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getPFDInfo, new Dictionary<string, object> {
                { "projectguid", request.getProjectguid() }, { "assessitemcode", request.getAssessitemcode() } }, (result, custom) => {
                var obj = new TPAssistBidPFDObject();
                obj.setEnable(getJSONString("enable", custom));
                obj.setPFDInfo(custom["pfdinfo"] as JArray ?? new JArray());
                result.setTpassistBidPFDObject(obj);
            });
        }

        //公式评分法-开始计算
        public MinonorRentarenSObject calFormualData(TPAssistBidCalRequest request) {
            return formualData(DCConfig.calFormualData, request);
        }

        //公式评分法-异步获取计算结果
        public MinonorRentarenSObject getFormualData(TPAssistBidCalRequest request) {
            return formualData(DCConfig.getFormualData, request);
        }

        private MinonorRentarenSObject formualData(string url, TPAssistBidCalRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(url, new Dictionary<string, object> {
                { "datakey", request.getDatakey() }, { "projectguid", request.getProjectguid() },
                { "bidsectionguid", request.getBidsectionguid() }, { "tenderguid", request.getTenderguid() },
                { "assessitemcode", request.getAssessitemcode() }, { "assessstructuredata", request.getAssessstructuredata() },
                { "assessatomevaldata", request.getAssessatomevaldata() } }, (result, custom) => {
                var obj = new TPAssistBidCalObject();
                obj.setData(getJSONString("data", custom));
                result.setTpassistBidCalObject(obj);
            });
        }

        //光速核查-上传文件核查
        public MinonorRentarenSObject fidCheckFile(FidCheckFileRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.fidCheckFile, new Dictionary<string, object> {
                { "fileurl", request.getFileurl() }, { "userguid", request.getUserguid() }, { "username", request.getUsername() },
                { "filename", request.getFilename() }, { "ouguid", request.getOuGuid() } }, (result, custom) => {
                var obj = new FidCheckFileObject();
                obj.setResult(getJSONString("data", custom));
                result.setFidCheckFileObject(obj);
            });
        }

        //获取招标关键信息文件
        public MinonorRentarenSObject getZbKeyInfoFile(BZExcelRequest request) {
            if (null == request) return setErrorRequest(new MinonorRentarenSObject());
            return call(DCConfig.getZbKeyInfoFile, new Dictionary<string, object> { { "fileguid", request.getFileguid() } }, (result, custom) => {
                var obj = new BZExcelObject();
                obj.setFileContent(getJSONString("data", custom));
                result.setBZExcelObject(obj);
            });
        }
    }
}
