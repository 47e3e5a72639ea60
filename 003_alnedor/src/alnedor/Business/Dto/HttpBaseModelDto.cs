/*
 * Builds HTTP request data from a DTO's public members by reflection. Each derived DTO declares
 * string fields for its parameters and a url property that returns a path from HttpSvcUrl.
 * GetUrlWithQuery joins that path with the non-null fields as a query string, and
 * GetUrlWithQueryProperty does the same from properties. GetFormDataContent packs string and
 * FileInfo fields into a multipart body. Nothing is cached, so each call reflects the field values
 * at that moment.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Reflection;

namespace alnedor.Business.Dto
{
    /// <summary>
    /// Http数据传输基础对象
    /// </summary>
    public class HttpBaseModelDto
    {
        /// <summary>
        /// 根据类获取查询性字符串
        /// </summary>
        /// <returns>返回URL字符串</returns>
        public string GetUrlWithQuery()
        {
            Type type = this.GetType();
            // The derived type must declare a public instance property named url; without one
            // GetProperty returns null and this line throws NullReferenceException.
            string url = type.GetProperty("url").GetValue(this).ToString();
            // The leading slash is dropped so the result is a relative path, e.g.
            // "/loginController/getQRCodeContent" becomes "loginController/getQRCodeContent".
            if (url.StartsWith("/"))
            {
                url = url.Substring(1);
            }
            StringBuilder sb = new StringBuilder(url);
            // A "?" is added only if the path lacks one, so a url that already ends in "?" is not
            // doubled.
            if (!url.EndsWith("?"))
            {
                sb.Append("?");
            }
            // GetFields returns the public instance fields, inherited ones included. Each non-null
            // field is appended as name=value& using its ToString text as is, in the order
            // reflection returns the fields.
            foreach (FieldInfo item in type.GetFields())
            {
                if (item.Name == "url") continue;
                var value = item.GetValue(this);
                if (value != null)
                {
                    sb.Append(item.Name);
                    sb.Append("=");
                    sb.Append(value);
                    sb.Append("&");
                }
            }
            // Drops the last character: the trailing "&", or the "?" when no field was appended.
            // For example, LoginQRCodeDto with platformCode "P1" gives
            // "loginController/getQRCodeContent?platformCode=P1", and with platformCode null it
            // gives the bare path. A url that already ended in "?" and has no non-null fields
            // loses that "?".
            return sb.ToString().Substring(0, sb.Length - 1);
        }
        /// <summary>
        /// 根据类属性获取查询性字符串
        /// </summary>
        /// <returns></returns>
        public string GetUrlWithQueryProperty()
        {
            Type type = this.GetType();
            string url = type.GetProperty("url").GetValue(this).ToString();
            if (url.StartsWith("/"))
            {
                url = url.Substring(1);
            }
            StringBuilder sb = new StringBuilder(url);
            if (!url.EndsWith("?"))
            {
                sb.Append("?");
            }
            // Same steps as GetUrlWithQuery but over public properties. Because url is skipped, a
            // DTO whose only property is url yields just the path, with no "?".
            foreach (PropertyInfo item in type.GetProperties())
            {
                if (item.Name == "url") continue;
                var value = item.GetValue(this);
                if (value != null)
                {
                    sb.Append(item.Name);
                    sb.Append("=");
                    sb.Append(value);
                    sb.Append("&");
                }
            }
            return sb.ToString().Substring(0, sb.Length - 1);
        }
        /// <summary>
        /// 将类属性字段转换为httpcontent
        /// </summary>
        /// <returns></returns>
        public MultipartFormDataContent GetFormDataContent()
        {
            MultipartFormDataContent _formDataContent = new MultipartFormDataContent();
            _formDataContent.Headers.Add("ContentType", "multipart/form-data");
            // String fields become text parts named after the field, and FileInfo fields become
            // file parts; fields of any other type are not sent.
            foreach (FieldInfo item in this.GetType().GetFields())
            {
                object value = item.GetValue(this);
                if (item.FieldType == typeof(string))
                {
                    // A string field left null is not sent, as in the query builders.
                    if (value != null)
                    {
                        _formDataContent.Add(new StringContent(value.ToString(), Encoding.UTF8), item.Name);
                    }
                }
                else if (item.FieldType == typeof(System.IO.FileInfo))
                {
                    System.IO.FileInfo _file = (System.IO.FileInfo)value;
                    // The whole file is read into memory, so the field must hold a non-null
                    // FileInfo for a readable file, or this line throws.
                    _formDataContent.Add(new ByteArrayContent(System.IO.File.ReadAllBytes(_file.FullName)), item.Name, _file.Name);
                }
            }
            return _formDataContent;
        }
    }
}
