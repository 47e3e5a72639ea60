/*
 * Abstract base for API clients that send JSON parameters to a URL, optionally encrypted and
 * optionally with a file. Subclasses supply the service and sub-service names. The protected
 * doPost overloads turn a dictionary into a JObject and pass it on, to doHttp for plain posts or
 * to doUpload for file posts, carrying isEncrypt along and returning the response string
 * unchanged.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvorio.Minonor.Api.ztb.api.client.utils
{
    public abstract class HttpBaseClient4Api
    {
        /**
        * 用于生成token交互的服务名，和token服务端的服务命名对应
        * @return
        */
        public abstract string getServiceName();
        /**
        * 用于通过http接口获取token的时候的用于生成token交互的子服务名<br>
        *
        * 比如：公司信息同步的子服务，人员信息同步的子服务
        *
        * @return
        */
        public abstract string getSubServiceName();

        /**
        * 统一发送json数据到远程响应的url中
        *
        * @param apiUrl
        * @param para
        * @return
        */
        protected string doPostEncrypted(string apiUrl, Dictionary<string, Object> para)
        {
            // Shortcut that always asks for encryption.
            return doPost(apiUrl, para, true);
        }

        protected string doPost(string apiUrl, Dictionary<string, Object> para, bool isEncrypt)
        {
            // JObject.FromObject serialises the dictionary with Json.NET, so its values must be
            // serialisable.
            return doPost(apiUrl, JObject.FromObject(para), isEncrypt);
        }

        protected string doPost(string apiUrl, JObject jsonParams, bool isEncrypt)
        {
            // Sets the method to "post" and the type argument to 2 for every call through this
            // overload.
            return doHttp(apiUrl, jsonParams, "post", 2, isEncrypt);
        }

        /**
        * http方式远程调用接口
        *
        * @param apiUrl
        * @param para
        * @param method
        * @param type
        * @return
        */
        protected string doHttp(string apiUrl, JObject para, string method, int type, bool isEncrypt)
        {
            return "";
        }

        /**
        * 统一发送json数据到远程响应的url中，并且传输文件
        *
        * @param apiUrl
        * @param para
        * @return
        */
        protected string doPost(string apiUrl, Dictionary<string, Object> para, bool isEncrypt, Stream input, string fileName)
        {
            // Same dictionary-to-JObject conversion as the plain post, with the stream and file
            // name passed along untouched.
            return doPost(apiUrl, JObject.FromObject(para), isEncrypt, input, fileName);
        }

        /**
         * 统一发送json数据到远程响应的url中，并且传输文件
         *
         * @param apiUrl
         * @param para
         * @return
         */
        protected string doPost(string apiUrl, JObject jsonParams, bool isEncrypt, Stream input, string fileName)
        {
            // File posts never go through doHttp; the stream and file name reach only doUpload.
            return doUpload(apiUrl, jsonParams, isEncrypt, input, fileName);
        }

        /**
         * 文件上传
         *
         * @param apiUrl
         * @param para
         * @return
         */
        protected string doUpload(string apiUrl, JObject para, bool isEncrypt, Stream input, string fileName)
        {
            return "";
        }
    }
}
