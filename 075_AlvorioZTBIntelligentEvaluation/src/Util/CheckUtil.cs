/*
 * Identifies the kind of an XML file by loading it and looking for a marker element: ZBFileContent
 * for a tender file and DYFileContent for a Q&A file. Both checks log any load or parse error and
 * report false rather than throwing.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Xml;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class CheckUtil
    {
        /// <summary>
        /// 检查是否是招标文件
        /// </summary>
        /// <param name="zbFilePath">文件路径</param>
        /// <returns></returns>
        public bool CheckIsZhaoBiaoFile(string zbFilePath)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(zbFilePath);
                // GetElementsByTagName searches the whole tree, so the element may sit at any
                // depth; one match is enough.
                XmlNodeList zbFileContentList = xmlDocument.GetElementsByTagName("ZBFileContent");
                if (zbFileContentList.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标失败--检查是否为招标文件：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // Reached both when the element is absent and when loading failed, so false does not
            // tell the caller which one happened.
            return false;
        }

        /// <summary>
        /// 检查是否是答疑文件
        /// </summary>
        /// <param name="dyFilePath">文件路径</param>
        /// <returns></returns>
        public bool CheckIsDaYiFile(string dyFilePath)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(dyFilePath);
                XmlNodeList dyFileContentList = xmlDocument.GetElementsByTagName("DYFileContent");
                if (dyFileContentList.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标失败--检查是否为答疑文件：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return false;
        }
    }
}
