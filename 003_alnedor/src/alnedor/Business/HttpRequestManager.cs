// Written from its callers (ScanQRHelper; in App_SignUtility the Ocx* classes): the calls to the
// scan/sign/encrypt service. Each call posts the Dto to serviceUrl + its url (Dto.GetUrlWithQuery(); the Dtos that
// carry hash lists or envelopes send their fields as form data, GetFormDataContent()) and reads the reply
// {"header":{"returnCode","msg"},"data":...} (HeaderDataVo). returnCode "0" is success; otherwise msg is
// "returnCode:msg" ("-1:..." = not ready yet).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using Newtonsoft.Json;
using alnedor.Business.Dto;
using alnedor.Business.Vo;

namespace alnedor.Business
{
    public class HttpRequestManager
    {
        public static int TimeoutSeconds = 30;

        public static bool GetLoginQRCode(string serviceUrl, LoginQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetQRCodeIsScanned(string serviceUrl, ScanStatusDto dto, out ScanStatusVo status, out string msg) => Request(serviceUrl, dto, false, out status, out msg);
        public static bool GetUserInfo(string serviceUrl, UserInfoDto dto, out UserInfoVo user, out string msg) => Request(serviceUrl, dto, false, out user, out msg);
        public static bool GetSignQRCode(string serviceUrl, SignQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetRemoveSignQRCode(string serviceUrl, RemoveSignQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetEncryptQRCode(string serviceUrl, EncryptQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetEncCertInfo(string serviceUrl, EncryptCertDto dto, out EncryptCertVo cert, out string msg) => Request(serviceUrl, dto, false, out cert, out msg);
        public static bool GetAuthorEncryptQRCode(string serviceUrl, AuthorEncryptQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetAuthorEncCertInfo(string serviceUrl, AuthorEncryptCertDto dto, out AuthorEncryptCertVo cert, out string msg) => Request(serviceUrl, dto, false, out cert, out msg);
        public static bool GetDecryptQRCode(string serviceUrl, DecryptQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool GetAuthorDecryptQRCode(string serviceUrl, AuthorDecryptQRCodeDto dto, out QRCodeVo qRCode, out string msg) => Request(serviceUrl, dto, false, out qRCode, out msg);
        public static bool SetEncryptEnvelopeInfo(string serviceUrl, SetEncryptEnvelopeDto dto, out string tId, out string msg) => Request(serviceUrl, dto, true, out tId, out msg);
        public static bool GetDecryptedData(string serviceUrl, DecryptDataDto dto, out List<DecryptDataVo> data, out string msg) => Request(serviceUrl, dto, false, out data, out msg);

        // The sign calls take the common, Buyer* or Expert* Dto/Vo, so they are generic in the reply type.
        public static bool GetSealImageListInfo<T>(string serviceUrl, HttpBaseModelDto dto, out T images, out string msg) => Request(serviceUrl, dto, false, out images, out msg);
        public static bool SetSignHashListToAppService(string serviceUrl, HttpBaseModelDto dto, out string tid, out string msg) => Request(serviceUrl, dto, true, out tid, out msg);
        public static bool GetSignValue<T>(string serviceUrl, HttpBaseModelDto dto, out T signValues, out string msg) => Request(serviceUrl, dto, false, out signValues, out msg);
        public static bool GetIsExitSignCntn<T>(string serviceUrl, HttpBaseModelDto dto, out T exitStatus, out string msg) => Request(serviceUrl, dto, false, out exitStatus, out msg);
        public static bool SetExitSignCntn(string serviceUrl, HttpBaseModelDto dto, out string value, out string msg) => Request(serviceUrl, dto, false, out value, out msg);

        private static bool Request<T>(string serviceUrl, HttpBaseModelDto dto, bool formData, out T data, out string msg)
        {
            data = default(T);
            msg = "";
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(serviceUrl.TrimEnd('/') + "/");
                    client.Timeout = TimeSpan.FromSeconds(TimeoutSeconds);
                    HttpResponseMessage response;
                    if (formData)
                    {
                        // Unset string fields go out as empty values.
                        foreach (FieldInfo field in dto.GetType().GetFields())
                        {
                            if (field.FieldType == typeof(string) && field.GetValue(dto) == null) field.SetValue(dto, "");
                        }
                        string url = dto.GetType().GetProperty("url").GetValue(dto).ToString().TrimStart('/');
                        response = client.PostAsync(url, dto.GetFormDataContent()).Result;
                    }
                    else
                    {
                        response = client.PostAsync(dto.GetUrlWithQuery(), new StringContent("")).Result;
                    }
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        msg = "服务请求失败：" + (int)response.StatusCode + " " + response.ReasonPhrase;
                        LogInternal.AddLog(msg + " " + body);
                        return false;
                    }
                    HeaderDataVo<T> result = JsonConvert.DeserializeObject<HeaderDataVo<T>>(body);
                    if (result == null || result.header == null)
                    {
                        msg = "服务返回格式错误";
                        LogInternal.AddLog(msg + " " + body);
                        return false;
                    }
                    if (result.header.returnCode != "0")
                    {
                        msg = result.header.returnCode + ":" + result.header.msg;
                        return false;
                    }
                    data = result.data;
                    return true;
                }
            }
            catch (Exception ex)
            {
                msg = "服务请求异常：" + (ex.InnerException ?? ex).Message;
                LogInternal.AddLogException(ex);
                return false;
            }
        }
    }
}
