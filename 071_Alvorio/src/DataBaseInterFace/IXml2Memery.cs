/*
 * Contract for loading XmData from XML or XSD sources. Each reader takes either a file path or an
 * open Stream, and both overloads return XmData. GetXsdName maps a type string to an XSD name, and
 * a set of parameterless getters returns strings.
 */
using System.IO;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    public interface IXml2Memery
    {
        /// <summary>
        /// 取文件的xml路径，导入XmData
        /// </summary>
        /// <param name="path">标书文件内容的XML文件路径</param>
        XmData ReadDataFromXml(string path);
        /// <summary>
        /// Overload of the path reader above that takes an already opened Stream instead of a file
        /// path.
        /// </summary>
        XmData ReadDataFromXml(Stream fstram);

        /// <summary>
        /// 取Xsd文件名
        /// </summary>
        string GetXsdName(string type);
        /// <summary>
        /// 取文件的xml路径，导入InitXm
        /// </summary>
        /// <param name="path">校审后台模板的XSD路径</param>
        XmData ReadDataFromXsd(string path);
        /// <summary>
        /// Stream overload of the XSD reader, matching the XML pair above.
        /// </summary>
        XmData ReadDataFromXsd(Stream fstram);

        /// <summary>
        /// These getters take no arguments, so any input they need must come from implementation
        /// state.
        /// </summary>
        string GetIsInitTemplateFl();
        string GetIsInitDwgcTemplateFl();
        string GetIsInitShangXiaXian();
        string GetIsInitGuangZhouAqwmsgf();
        string GetCsFl();
        string GetGfFl();
        string GetBhAndMc();
    }
}
