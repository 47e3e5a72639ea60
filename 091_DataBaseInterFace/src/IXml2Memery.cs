namespace DataBaseInterFace
{
    using System.IO;
    using DataBaseInterFace.Model;
    /// <summary>
    /// XML 文件导入内存
    /// </summary>
    public interface IXml2Memery
    {
        XmData ReadDataFromXml(string path);

        /// <summary>
        /// Stream overload of the path reader above; both produce an XmData.
        /// </summary>
        XmData ReadDataFromXml(Stream fstram);

        /// <summary>
        /// 获取文件填充类型
        /// </summary>
        /// <param name="type">GetIsInitTemplateFl GetIsInitDwgcTemplateFl</param>
        /// <returns></returns>
        string GetXsdName(string type);

        XmData ReadDataFromXsd(string path);

        /// <summary>
        /// Stream overload of ReadDataFromXsd. GetXsdName takes the GetIsInitTemplateFl or
        /// GetIsInitDwgcTemplateFl names as type.
        /// </summary>
        XmData ReadDataFromXsd(Stream fstram);

        string GetIsInitTemplateFl();

        string GetIsInitDwgcTemplateFl();

        /// <summary>
        /// 获取措施费费率的变量名称
        /// </summary>
        /// <returns></returns>
        string GetCsFl();

        /// <summary>
        /// 获取规费生成所直接引用的费率的名称
        /// </summary>
        /// <returns></returns>
        string GetGfFl();

    }
}
