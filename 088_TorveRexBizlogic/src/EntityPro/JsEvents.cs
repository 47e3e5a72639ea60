/*
 * JsEvents is a COM-visible bridge object that page script calls, and each public method passes
 * the call on to the host by raising a matching event. The argument from script travels as the
 * event sender, usually converted to a string, and the event args are null. Most methods check
 * their event for null first, so with no subscriber the call does nothing or returns null or an
 * empty string. GetCAInfo, GetCAInfoNew, OpenLogin and UpdateUserInfo also read or change shared
 * state in AdvanceTBGlobalInfo.gUser and TBContext, and return JSON strings to script. The host
 * must subscribe its handlers before script calls these methods.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 这个类是和js交互的类，需要添加句柄才能使用，网页js会通过这个类和winform交互
    /// 1.定义一个事件 ,这个时间主要是用来接收js列新的数据
    /// 2.调用方式 区分大小写
    /// 网页js的回调函数命名：原方法命名+Callback，如下：   webId + '.' + methodName + 'Callback(' + javascript_to_execute_result + ');');
    ///    //javascript端使用 server.addUser(2,'zhangsan'); 调用 addUser该方法需要用到回调方式必须是 addUserCallback(2,'zhangsan')
    /// </summary>
    [ComVisible(true)]
    public class JsEvents
    {
        /// <summary>
        /// 获取CA信息显示在界面上
        /// </summary>
        public event EventHandler<EventArgs> ReadCA;

        /// <summary>
        /// 关闭表单
        /// </summary>
        public event EventHandler<EventArgs> DoCloseForm;

        /// <summary>
        /// 打开表单
        /// </summary>
        public event EventHandler<EventArgs> DoOpenForm;

        /// <summary>
        /// 打开登录界面
        /// </summary>
        public event EventHandler<EventArgs> DoOpenLogin;

        /// <summary>
        /// 打开新的标签
        /// </summary>
        public event EventHandler<EventArgs> DoAddTab;

        /// <summary>
        /// 获取sck数据
        /// </summary>
        public event EventHandler<EventArgs> DoGetSCK;

        /// <summary>
        /// 获取ca
        /// </summary>
        public event EventHandler<EventArgs> DoCheckCAStatus;

        /// <summary>
        /// 下载sck
        /// </summary>
        public event EventHandler<EventArgs> DoDownLoadSCK;

        /// <summary>
        /// 维护sck
        /// </summary>
        public event EventHandler<EventArgs> DoWeiHuSCK;


        /// <summary>
        /// 获取单位
        /// </summary>
        public event EventHandler<EventArgs> DoGetDW;


        /// <summary>
        /// 获取结果
        /// </summary>
        public event EventHandler<EventArgs> DoGetResult;


        public TBContext TBContext;

        /// <summary>
        /// 文稿复制
        /// </summary>
        public event EventHandler<EventArgs> DoCopyText;

        /// <summary>
        /// 获取跳转的链接
        /// </summary>
        public event EventHandler<EventArgs> DoGetRedirectUrl;

        /// <summary>
        /// 获取config
        /// </summary>
        public event Del.DelGetConfig DoGetConfig;


        /// <summary>
        /// 弹出文件
        /// </summary>
        public event JsFile.GetFileFileter DoGetFileFilter;


        /// <summary>
        /// Unlike the EventArgs events, this one returns a value: doUploadFile hands the delegate's
        /// string back to script, and with several subscribers only the last handler's result is
        /// kept.
        /// </summary>
        public event JsFile.DoUploadFile DoUploadFile;

        /// <summary>
        /// checkCaInfo returns this delegate's object result directly to script.
        /// </summary>
        public event JsFile.DoCheckCaInfo DoCheckCaInfo;


        /// <summary>
        /// 获取js传递过来的需要显示的数据
        /// </summary>
        public void InitView()
        {
            // The null check makes the call a no-op when no handler is subscribed; sender and args
            // are null because the call carries no data.
            if (this.ReadCA != null)
            {
                this.ReadCA(null, null);
            }
        }


        /// <summary>
        /// 关闭表单
        /// </summary>
        public void CloseForm()
        {
            if (this.DoCloseForm != null)
            {
                this.DoCloseForm(null, null);
            }
        }

        /// <summary>
        /// 打开表单和标题
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="Title"></param>
        public void OpenForm(string Url, string Title)
        {
            // For example, Url "a.aspx?id=1" and Title "T" give "a.aspx?id=1&r=T". The title is
            // appended without encoding, and "&" is used rather than "?", so Url should already
            // contain a query string.
            string str = Url + "&r=" + Title;
            if (this.DoOpenForm != null)
            {
                // The combined string goes in as the sender, so handlers must cast sender to
                // string to read it.
                this.DoOpenForm(str, null);
            }
        }

        /// <summary>
        /// 获取单位
        /// </summary>
        /// <param name="strDWJson"></param>
        public void GetDW(object strDWJson)
        {
            if (this.DoGetDW != null)
            {
                // The script object is passed through unchanged, unlike GetSCK, which converts its
                // argument to a string first.
                this.DoGetDW(strDWJson, null);
            }
        }


        /// <summary>
        /// 获取单位数据
        /// </summary>
        /// <param name="strSCKJson"></param>
        public void GetSCK(object strSCKJson)
        {
            // ToString runs before the null check, so a null argument throws even when no handler
            // is listening.
            string strUrl = strSCKJson.ToString();
            if (this.DoGetSCK != null)
            {
                this.DoGetSCK(strUrl, null);
            }
        }

        //获取跳转的链接
        public void GetRedirectUrl(object url)
        {
            // Same as GetSCK: a null url throws here whether or not a handler is subscribed.
            var baseurl = url.ToString();
            if (this.DoGetRedirectUrl != null)
            {
                this.DoGetRedirectUrl(baseurl, null);
            }
        }

        /// <summary>
        /// 下载单位数据
        /// </summary>
        /// <param name="strUrl"></param>
        public void DownLoadSCK(string strUrl)
        {
            string strJsUrl = strUrl;
            if (this.DoDownLoadSCK != null)
            {
                this.DoDownLoadSCK(strJsUrl, null);
            }
        }


        //维护投标函
        public void GoWeiHuSCK(string strUrl)
        {
            string strJsUrl = strUrl;
            if (this.DoWeiHuSCK != null)
            {
                this.DoWeiHuSCK(strJsUrl, null);
            }
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        public string getConfig()
        {
            if (this.DoGetConfig != null)
            {
                // If several handlers are subscribed, only the last handler's return value reaches
                // script.
                return this.DoGetConfig();
            }
            // Script receives null when no host handler supplies the configuration.
            return null;
        }


        public object checkCaInfo()
        {
            if (this.DoCheckCaInfo != null)
            {
                return this.DoCheckCaInfo();
            }
            return null;
        }


        /// <summary>
        /// js 获取ca信息
        /// </summary>
        public void CheckCAStatus()
        {
            if (this.DoCheckCAStatus != null)
            {
                this.DoCheckCAStatus(null, null);
            }
        }

        public void UpdateUserInfo(object data)
        {
            // The cast expects the script object to arrive as Dictionary<string, object>; any
            // other type throws InvalidCastException, and nothing here catches it.
            Dictionary<string, object> userInfo = (Dictionary<string, object>)data;
            var baseusr = AdvanceTBGlobalInfo.gUser;
            // The userguid key must exist and be non-empty; a null value under that key throws on
            // ToString.
            if (userInfo.Count > 0 && userInfo.ContainsKey("userguid") && !string.IsNullOrEmpty(userInfo["userguid"].ToString()))
            {
                // Only a user who is not logged in is updated, so once logged in, a later call
                // with a different guid is ignored.
                if (baseusr.IsLogin == false)
                {
                    baseusr.IsLogin = true;
                    baseusr.UserGuid = userInfo["userguid"].ToString();
                    baseusr.LoginType = "selfzj";
                }
            }
        }


        /// <summary>
        /// js 获取ca信息
        /// </summary>
        public object GetCAInfo()
        {
            try
            {
                // ReadCA is raised without a null check; with no subscriber this throws
                // NullReferenceException, which the catch below turns into a null result.
                this.ReadCA(null, null);

                // The certificate is stored in the public CAInfo field as well as serialized, so
                // it stays readable after the call.
                CAInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("DataSignBase64", null);
                // The check reads TBContext.CAContext.CertUnitName, not CAInfo.CertUnitName, so
                // JSON is returned only when the context holds a unit name.
                if (!String.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    var dic = new Dictionary<object, object>
                    {
                        {"CertUnitName",CAInfo.CertUnitName},
                        {"CertSN",CAInfo.CertSN},
                        {"CertValidDate",CAInfo.CertValidDate},
                        {"CertConext",CAInfo.CertConext},
                        { "CertEncrypt",CAInfo.CertEncrypt},
                        { "SignData",CAInfo.SignData}

                    };
                    // Script gets a JSON string with six keys taken from CAInfo.
                    return JSONHelper.JsonSerializer(dic);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing handler or a proxy error, reaches script as null.
                return null;
            }
        }


        /// <summary>
        /// js 获取ca信息
        /// </summary>
        public CaCerInfo CAInfo;
        /// <summary>
        /// js 获取ca信息
        /// </summary>
        public object GetCAInfoNew()
        {
            try
            {
                // When no CA mode is chosen, the method returns null without querying the
                // certificate proxy.
                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.NONE)
                {
                    TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.NONE;
                    return null;
                }
                CAInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("DataSignBase64",null);
                if (!String.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    var dic = new Dictionary<object, object>
                    {
                        {"CertUnitName",CAInfo.CertUnitName},
                        {"CertSN",CAInfo.CertSN},
                        {"CertValidDate",CAInfo.CertValidDate},
                        {"CertConext",CAInfo.CertConext},
                        { "CertEncrypt",CAInfo.CertEncrypt},
                        { "SignData",CAInfo.SignData}

                    };
                    return JSONHelper.JsonSerializer(dic);
                }
                else
                {
                    // With no unit name, the mode is reset to NONE, so the next call returns early
                    // at the check above.
                    TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.NONE;
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 普通账户登录
        /// </summary>
        public object OpenLogin()
        {
            try
            {
                // gUser is read as soon as the handler returns, so only a login finished inside
                // the handler is reported. With no subscriber, the call throws and null is
                // returned.
                this.DoOpenLogin(null, null);

                var usr = AdvanceTBGlobalInfo.gUser;
                //登录返回用户信息
                if (usr.IsLogin == true)
                {
                    var dic = new Dictionary<object, object>
                    {
                        { "userdispname", usr.UserName},//用户名
                        { "userguid", usr.UserGuid}//用户guid
                    };
                    // The JSON holds userdispname and userguid for the logged-in user.
                    return JSONHelper.JsonSerializer(dic);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// 打开浏览器新的tab 页
        /// </summary>
        /// <param name="url"></param>
        public object openNewTab(string url)
        {
            if (this.DoAddTab != null)
            {
                this.DoAddTab(url, null);
            }
            // Always returns null, whether or not a handler ran.
            return null;
        }



        /// <summary>
        /// 获取文件过滤类型
        /// </summary>
        /// <param name="FileType"></param>
        public string getFileFilter(object FileType)
        {
            // When no filter handler is subscribed, script gets an empty string, not null.
            string result = "";
            if (this.DoGetFileFilter != null)
            {
                // FileType is converted to a string only when a handler exists, so a null FileType
                // throws only in that case.
                result = this.DoGetFileFilter(FileType.ToString());
            }
            return result;
        }


        /// <summary>
        /// 选择文件
        /// </summary>
        public string doUploadFile(object FilePath)
        {
            string result = "";
            if (this.DoUploadFile != null)
            {
                // FilePath is passed on as an object, and the browser argument is always null
                // here.
                result = this.DoUploadFile(FilePath, null);
            }
            return result;
        }


        public void copyText(object str)
        {
            if (this.DoCopyText != null)
            {
                // A null argument throws only when a handler is subscribed, because ToString runs
                // inside the check.
                this.DoCopyText(str.ToString(), null);
            }
        }


        public void getResult(object str)
        {
            if (this.DoGetResult != null)
            {
                // As in copyText, the string conversion happens only when a handler is present.
                this.DoGetResult(str.ToString(), null);
            }
        }

    }
}
