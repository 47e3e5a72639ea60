namespace Alvorio.WebRequestClient
{
    /// <summary>
    /// Only these two methods are handled by HttpClient.Request.
    /// </summary>
    public enum ReqMethodType
    {
        /// <summary>
        /// post提交方式
        /// </summary>
        Post,
        /// <summary>
        /// get提交方式
        /// </summary>
        Get,
        // The upper-case names are the ones 063 (written against a newer version) uses.
        POST = Post,
        GET = Get
    }

    /// <summary>
    /// Chooses both how the Request overloads encode POST bodies and the Content-Type that Post
    /// sends.
    /// </summary>
    public enum ReqParamType
    {
        /// <summary>
        /// json格式提交 直接json对象提交
        /// </summary>
        Json,
        /// <summary>
        /// 表单格式提交 相当于原有的Http格式提交 以键值对形式提交
        /// </summary>
        Form,
        /// <summary>
        /// 表单图片流提交格式
        /// </summary>
        FormData,
        /// <summary>
        /// 原生提交
        /// </summary>
        Raw,
        // The upper-case name 063 uses.
        JSON = Json
    }

    /// <summary>
    /// 序列化方式
    /// </summary>
    public enum SerializeType
    {
        /// <summary>
        /// Reply text and Raw bodies are handled with Json.NET.
        /// </summary>
        Json,
        Xml,
        /// <summary>
        /// Binary is restricted by RestrictedBinder when reading.
        /// </summary>
        Binary
    }
}
