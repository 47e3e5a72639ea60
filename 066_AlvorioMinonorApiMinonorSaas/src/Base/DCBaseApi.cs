/*
 * Serves as a base for API clients: it checks request inputs, sends request maps through
 * HttpUtil4Api, and turns JSON replies into a result header. A typical path checks inputs with
 * checkParam, checkImage or checkPDF, sends with post or postEncrypted, then passes the reply to a
 * getHeader or getFrameHeader variant. That method parses the reply, maps a result-code name to a
 * numeric string through getByValue, and stores the header on the result object so isSuccess can
 * test it. The encrypted file upload adds the local IP, first MAC and file MD5 to the request map.
 * Static helpers find the configured client for the MINONOR service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.ztb.api.client.config;
using Alvorio.Minonor.Api.ztb.api.client.exception;
using Alvorio.Minonor.Api.ztb.api.client.utils;
using Newtonsoft.Json.Linq;
using Environment = System.Environment;
using System.Management;

namespace Alvorio.Minonor.Api.MinonorSaas.Base {
    public class DCBaseApi {
        /// <summary>
        /// Both names are passed unchanged to every HttpUtil4Api call, so set them before posting.
        /// </summary>
        public String saasServiceName;
        public String saasSubServiceName;
        public string post(string url, Dictionary<string, Object> sendMap, Stream input, String fileName, Boolean isEncrypt) {
            String rtn = "";
            String jsonStr = "";
            try {
                jsonStr = JsonUtil.objectToJson(sendMap);
                return rtn;
            } catch (Exception e) {
                throw new Exception("发送: " + jsonStr + "请求返回值: " + rtn);
            }
        }

        public string postEncrypted(string url, Dictionary<string, Object> sendMap, Stream input, String fileName) {
            String rtn = "";
            String jsonStr = "";
            try {
                jsonStr = JsonUtil.objectToJson(sendMap);
                return rtn;
            } catch (Exception e) {
                throw new Exception("发送: " + jsonStr + "请求返回值: " + rtn);
            }
        }


        //post请求（入参：自定义类型：hash表）
        public String post(String url, Dictionary<string, Object> sendMap) {
            String rtn = "";
            try {
                // If doPost throws, rtn is still "" in the wrapped message; the original exception
                // text is appended after the request description.
                rtn = HttpUtil4Api.doPost(url, sendMap, saasServiceName, saasSubServiceName);
                return rtn;
            } catch (Exception e) {
                throw new Exception("发送: " + (sendMap == null ? null : sendMap.ToString()) + "请求返回值: " + rtn + "请求失败" + (e == null ? null : e.ToString()));
            }
        }

        //post请求（入参：文件：文件路径）
        public String postEncrypted(string url, Dictionary<string, Object> sendMap, String filepath) {
            string rtn = "";
            try {
                /*
                * 増加安全校验字段
                */
                sendMap.Add("clientip", GetActiveIp());
                sendMap.Add("clientmac", GetMACAddr());
                sendMap.Add("filemd5", GetFileMD5(filepath));
                rtn = HttpUtil4Api.doPostEncrypted(url, sendMap, filepath, saasServiceName, saasSubServiceName);
                // A null or empty reply causes one more send with the same map and file; an
                // exception is not retried and goes straight to the catch.
                if (string.IsNullOrEmpty(rtn)) {
                    //retry一次
                    rtn = HttpUtil4Api.doPostEncrypted(url, sendMap, filepath, saasServiceName, saasSubServiceName);
                }
                return rtn;
            } catch (Exception e) {
                throw new Exception("发送: " + (sendMap == null ? null : sendMap.ToString()) + "请求返回值: " + rtn + "请求失败" + (e == null ? null : e.ToString()));
            }
        }

        /// <summary>
        /// Sends the map exactly as given, with the same single retry on an empty reply as
        /// postEncrypted.
        /// </summary>
        public String repostEncrypted(string url, Dictionary<string, Object> sendMap, String filepath) {
            string rtn = "";
            try {
                rtn = HttpUtil4Api.doPostEncrypted(url, sendMap, filepath, saasServiceName, saasSubServiceName);
                if (string.IsNullOrEmpty(rtn)) {
                    rtn = HttpUtil4Api.doPostEncrypted(url, sendMap, filepath, saasServiceName, saasSubServiceName);
                }
                return rtn;
            } catch (Exception e) {
                throw new Exception("发送: " + (sendMap == null ? null : sendMap.ToString()) + "请求返回值: " + rtn + "请求失败" + (e == null ? null : e.ToString()));
            }
        }

        public String getFileType(String fileName) {
            String[] fileTypes = new String[] { ".exe", ".dll", ".bat", ".asp", ".jsp", ".sh", ".php", ".com" };
            foreach (String item in fileTypes) {
                // Suffix matching ignores case and returns the first matching blocked
                // extension, or "" if none match. A null name throws.
                if (fileName.EndsWith(item, StringComparison.OrdinalIgnoreCase)) {
                    return item;
                }
            }

            return "";
        }


        public string getJSONString(string key, JObject json) {
            // Returns "" when json is null, the key is missing or the token converts to null, so
            // callers never get null.
            return json?[key]?.ToString() ?? "";
        }

        public String getString(String key, JObject json) {
            // The order of key and json is swapped when passed to JsonUtil.getString.
            return JsonUtil.getString(json, key);
        }

        public Object getObject(String key, JObject json) {
            Object value = "";
            // Returns the raw JToken when the property exists, even when its value is JSON null;
            // otherwise returns the string "".
            if (json != null && json.Property(key) != null) {
                value = json[key];
            }
            return value;
        }

        public JObject getHeader(MinonorRentarenSObject saas, MinonorRentarenSHeader header, String rtn) {
            JObject retObject = null;
            try {
                // The reply must be a JSON object with an "infolist" entry; a missing entry or bad
                // JSON raises an exception that is rethrown with the raw reply text.
                retObject = JObject.Parse(rtn);
                JObject rtn_header = JObject.Parse(retObject["infolist"].ToString());
                // The header code is set only when infolist.code is not "1"; otherwise the header
                // passed in is stored as is.
                if (!"1".Equals(rtn_header["code"].ToString())) {
                    string ReturnCode = rtn_header["rs"]?.ToString();
                    // With no format or default, an "rs" name that is not a ReturnEnum member
                    // gives "", and the same name is kept as the header text.
                    header.setCode(getByValue<ReturnEnum>(ReturnCode));
                    header.setText(ReturnCode);
                }
                saas.setHeader(header);
            } catch (Exception e) {
                throw new Exception(String.Format(@"返回值错误：{0}:{1}", rtn, e));
            }
            return retObject;
        }

        //整体返回值处理
        public JObject getFrameHeader(MinonorRentarenSObject saas, MinonorRentarenSHeader header, String rtn) {
            // Calls the four-argument overload with isThrowException set to true.
            return getFrameHeader(saas, header, rtn, true);
        }

        //整体返回值处理
        public JObject getFrameHeader(MinonorRentarenSObject saas, MinonorRentarenSHeader header, String rtn, Boolean isThrowException) {
            JObject retObject = null;
            try {
                retObject = JObject.Parse(rtn);
                JObject rtn_header = JObject.Parse(retObject["infolist"].ToString());
                // Unlike getHeader, the code is set only when infolist.code is exactly "0", and it
                // is padded to three digits.
                if ("0".Equals(rtn_header["code"].ToString())) {
                    string ReturnCode = rtn_header["rs"]?.ToString();
                    // With format "D3", a member whose value is 7 gives "007"; an unknown "rs"
                    // name gives the default "0".
                    header.setCode(getByValue<ReturnEnum>(ReturnCode, "D3", "0"));
                    header.setText(ReturnCode);
                }
                saas.setHeader(header);
            } catch (Exception e) {
                throw new Exception(String.Format(@"返回值错误：{0}:{1}", rtn, e));
            }
            return retObject;
        }

        public JObject getHeaderByEpass(MinonorRentarenSObject saas, MinonorRentarenSHeader header, string rtn) {
            JObject retObject = null;
            try {
                retObject = JObject.Parse(rtn);
                // Epass replies carry "code" and "ResultCode" at the top level instead of inside
                // infolist; a missing "code" leaves the header unchanged.
                if ("0".Equals(retObject["code"]?.ToString())) {
                    string ReturnCode = retObject["ResultCode"]?.ToString();
                    header.setCode(getByValue<ReturnEnum>(ReturnCode, "D3", "0"));
                    header.setText(ReturnCode);


                }
                saas.setHeader(header);
            } catch (Exception e) {
                throw new Exception(String.Format(@"返回值错误：{0}:{1}", rtn, e));
            }
            return retObject;
        }

        public JObject getFrameHeaderByEpass(MinonorRentarenSObject saas, MinonorRentarenSHeader header, string rtn) {
            JObject retObject = null;
            try {
                retObject = JObject.Parse(rtn);
                // The body matches getHeaderByEpass: the code is set only when the top-level code
                // is "0", and an unknown ResultCode becomes "0".
                if ("0".Equals(retObject["code"]?.ToString())) {
                    string ReturnCode = retObject["ResultCode"]?.ToString();
                    header.setCode(getByValue<ReturnEnum>(ReturnCode, "D3", "0"));
                    header.setText(ReturnCode);

                }
                saas.setHeader(header);
            } catch (Exception e) {
                throw new Exception(String.Format(@"返回值错误：{0}:{1}", rtn, e));
            }
            return retObject;
        }

        public MinonorRentarenSHeader getHeader(String text, String type) {
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            // Type "de" forces the AccessForbidden code but keeps the given text; any other type
            // looks text up as a ReturnEnum name.
            if ("de".Equals(type)) {
                header.setCode(getByValue<ReturnEnum>("AccessForbidden"));
            } else {
                header.setCode(getByValue<ReturnEnum>(text));
            }
            header.setText(text);
            return header;
        }

        //检查图片（入参：图片类型、客户端类型）
        public string checkImage(string pictype, string clienttype) {
            try {
                Boolean ispicin = false;
                // The picture type is checked before the client type, so when both are invalid
                // only the picture message is returned; "" means both passed.
                foreach (string item in NetClientConstants.allowPic) {
                    if (item.Equals(pictype, StringComparison.OrdinalIgnoreCase)) {
                        ispicin = true;
                        break;
                    }
                }
                if (!ispicin) {
                    return "参数类型不被允许:";
                }
                Boolean isclientin = false;

                foreach (string item in NetClientConstants.allowClient) {
                    if (item.Equals(clienttype, StringComparison.OrdinalIgnoreCase)) {
                        isclientin = true;
                        break;
                    }
                }
                if (!isclientin) {
                    return "用户的客户端类型不被允许:";
                }

                return "";
            } catch (Exception e) {
                throw new Exception("照检查证件照:" + pictype, e);
            }
        }

        //检查PDF（入参：模板类型、文件类型、制作类型）
        public string checkPDF(string templatetype, string filetype, string checktype) {

            // filetype must include the dot, so "pdf" without it is rejected.
            if (!".pdf".Equals(filetype, StringComparison.OrdinalIgnoreCase)) {
                return "文件格式只能是pdf";
            }

            //获取制作类型
            Boolean issealtypein = false;
            foreach (string item in NetClientConstants.allowSeal) {
                if (item.Equals(checktype, StringComparison.OrdinalIgnoreCase)) {
                    issealtypein = true;
                    break;
                }
            }
            if (!issealtypein) {
                return "用户的制作类型不被允许:";
            }

            Boolean isin = false;

            // This test is case-sensitive, unlike the allowSeal match above: only lowercase "b"
            // selects allowType, and any other allowed value uses allowPdfType.
            if ("b".Equals(checktype)) {
                foreach (string item in NetClientConstants.allowType) {
                    if (item.Equals(templatetype, StringComparison.OrdinalIgnoreCase)) {
                        isin = true;
                        break;
                    }
                }
            } else {
                foreach (string item in NetClientConstants.allowPdfType) {
                    if (item.Equals(templatetype, StringComparison.OrdinalIgnoreCase)) {
                        isin = true;
                        break;
                    }
                }
            }

            if (!isin) {
                return "参数类型不被允许:";
            }
            return "";
        }

        public MinonorRentarenSObject setErrorRequest(MinonorRentarenSObject saas) {
            // Marks the object with AccessForbidden and a message that required parameters are
            // missing.
            saas.setHeader(getHeader("请求的必填参数不能为空", "de"));
            return saas;
        }

        //验证入参
        public String checkParam(Dictionary<string, Object> paramMap) {
            StringBuilder errorsb = new StringBuilder();
            foreach (KeyValuePair<string, object> entry in paramMap) {
                // Every null value, and every value whose ToString is empty, adds a message; a
                // null map throws.
                if (entry.Value == null || string.IsNullOrEmpty(entry.Value.ToString())) {
                    errorsb.Append("参数[" + entry.Key + "]不能为空,请检查客户端接口;");
                }
            }
            string error = errorsb.ToString();
            // Each message ends in ";", so removing the last character drops the final separator;
            // an empty map or no errors gives "".
            return string.IsNullOrEmpty(error) ? "" : error.Substring(0, error.Length - 1);
        }

        public Dictionary<string, Object> getEnterpriseParams(EnterpriseRequest request) {
            Dictionary<string, Object> sendMap = new Dictionary<string, Object>();
            // Builds a new map with exactly four keys; the condition and grid values are the
            // objects the request returns.
            sendMap.Add("creditcode", request.getCreditCode());
            sendMap.Add("danweitype", request.getDanweiType());
            sendMap.Add("condition", request.getConditionMap());
            sendMap.Add("gridList", request.getGridMap());
            return sendMap;
        }

        public Boolean isSuccess(JObject obj, MinonorRentarenSHeader header) {
            // Success is looked up without a format, so a Success value of 7 matches only a header
            // code of "7", not "007".
            return obj != null && getByValue<ReturnEnum>(ReturnEnum.Success.ToString()).Equals(header.getCode());
        }

        /// <summary>
        /// Names are compared case-sensitively; when none matches, defautValue is returned.
        /// </summary>
        public static String getByValue<T>(string text, string format = "", string defautValue = "") {
            foreach (String i in Enum.GetNames(typeof(T))) {
                if (i.Equals(text)) {
                    // For an int-based enum, GetHashCode returns the underlying value, so iValue
                    // is the member's number.
                    int iValue = Enum.Parse(typeof(T), i).GetHashCode();
                    return string.IsNullOrEmpty(format) ? iValue.ToString() : iValue.ToString(format);
                }
            }
            return defautValue;
        }

        public static String toStringValueReturnEnum(string param) {
            // The name is matched case-insensitively; a name that is not a member makes Enum.Parse
            // throw.
            string valueStr = ((int)Enum.Parse(typeof(ReturnEnum), param, true)).ToString() ?? "";
            if (string.IsNullOrEmpty(valueStr)) {
                return "";
            } else {
                // Pads to three characters: 5 gives "005", 42 gives "042" and 123 stays "123".
                if (valueStr.Length == 1) {
                    return "00" + valueStr;
                } else if (valueStr.Length == 2) {
                    return "0" + valueStr;
                } else {
                    return valueStr;
                }
            }
        }

        public static ApiClientProperties.Client getMinonorClient() {
            // A missing configuration stops the method before the client list is read.
            ApiClientProperties apiClientProperties = HttpUtil4Api.getApiClientProperties();
            if (apiClientProperties == null) {
                throw new ApiClientException("api-client配置文件，没有配置");
            }
            List<ApiClientProperties.Client> clients = apiClientProperties.getClients();
            // Returns the first configured client whose service name equals MINONOR's mapped name. It
            // throws when there is no configuration or no match.
            foreach (ApiClientProperties.Client client in clients) {
                //ServiceNameMap 取得EBPU
                if (RentarenSEnum.ServiceName.ServiceNameMap[RentarenSEnum.ServiceName.MINONOR].ToString().Equals(client.getServiceName())) {
                    return client;
                }
            }

            throw new ApiClientException("api-client配置文件中未发现ebpu的client信息");
        }

        /// <summary>
        /// 电脑客户端IP
        /// </summary>
        /// <returns></returns>
        public string GetActiveIp() {
            try {
                using (TcpClient c = new TcpClient()) {
                    // Connecting over TCP makes the OS choose the local interface that routes to
                    // that address; the local endpoint's address is returned, and any failure
                    // returns "".
                    c.Connect("8.8.8.8", 80);
                    var localEndPoint = (IPEndPoint)c.Client.LocalEndPoint;
                    string ipStr = localEndPoint.Address.ToString();
                    c.Close();
                    return ipStr;
                }
            } catch {
                return "";
            }

        }

        /// <summary>
        /// 获取电脑MAC地址
        /// </summary>
        public string GetMACAddr() {
            try {
                string macAddress = "";
                // WMI is Windows-only; the ManagementException this raises elsewhere lands in the
                // catch, which returns "".
                ManagementClass mac = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mac.GetInstances();

                foreach (ManagementObject mo in moc2) {
                    if ((bool)mo["IPEnabled"]) {
                        // Only the first adapter with IPEnabled set is used, and the colons
                        // between byte pairs are removed.
                        macAddress = mo["MacAddress"].ToString().Replace(":", "");
                        break;
                    }
                }

                return macAddress;
            } catch {
                return "";
            }
        }

        #region 2.文件的MD5

        //获取文件的MD5(File文件流)
        public string GetFileMD5(string fileName) {
            string value = string.Empty;
            try {
                // A path that does not exist returns "", and any error while reading also returns
                // "" because value is set only after the hash finishes.
                if (File.Exists(fileName)) {
                    using (FileStream f = new FileStream(fileName, FileMode.Open,
                        FileAccess.Read)) {
                        MD5 m = MD5.Create();
                        byte[] bytes = m.ComputeHash(f);
                        m.Clear();
                        var sbui = new StringBuilder();
                        for (int i = 0; i < bytes.Length; i++) {
                            // "X2" writes each byte as two uppercase hex digits, so the 16-byte
                            // digest becomes a 32-character string.
                            sbui.Append(bytes[i].ToString("X2"));
                        }
                        value = sbui.ToString();
                    }
                }
                return value;
            } catch {
                return value;
            }

        }

        #endregion
    }
}
