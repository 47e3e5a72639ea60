/*
 * Deserializes an XML string into a list of Area objects through XmlSerialize. Any parse failure
 * is written to the log file, and the caller then gets an empty list instead of an exception.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;

namespace Alvorio.QB.ZLGLCommon
{
    public class ReadXML
    {
        /// <summary>
        /// 根据给进来的xml，得到区域信息
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        public List<Area> ReadAreaInfo(string strXml)
        { 
            try
            {
                return new XmlSerialize().DeserializeXmlString<List<Area>>(strXml);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("解析XML报错-" + ex.Message + Environment.NewLine + ex.StackTrace);
                return (new List<Area>()); 
            }
        }

    }
}
