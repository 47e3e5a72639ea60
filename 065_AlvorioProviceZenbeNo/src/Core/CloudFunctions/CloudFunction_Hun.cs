/*
 * Turns an assessment record's DE_XML into usable XML: it runs the text through
 * FileHelper.FileDesEncrypt with a fixed key, then normalises entity escaping.
 */
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.FileSystem;
using Alvorio.WPF.ZaoJia.Model;
using System;

namespace Alvorio.Provice.ZenbeNo.Core.CloudFunctions
{
    public class CloudFunction_Hun : CloudFunction
    {
        public override string DealDeXml(AssessmentRecord de)
        {
            //递归还原
            string xml = FileHelper.FileDesEncrypt(de.DE_XML, "DES_KEY_PLACEHOLDER");
            try
            {
                // Repeats until no "&amp;" remains, so nested escapes collapse fully:
                // "&amp;amp;lt;" becomes "&amp;lt;", then "&lt;".
                while (xml.Contains("&amp;"))
                {
                    xml = xml.Replace("&amp;", "&");
                }
                // One pass always ends this loop, because every remaining "&" is re-escaped to
                // "&amp;", so no "&#xD;&#xA;" can survive.
                while (xml.Contains("&#xD;&#xA;"))
                {
                    xml = xml.Replace("&#xD;&#xA;", "\r\n").Replace("&","&amp;").Replace("\t","&#x9;");
                }
            }
            catch (Exception ex)
            {
                // A throw here, such as a null decryption result, returns the raw DE_XML. A throw
                // from the decryption call is not caught.
                xml = de.DE_XML;
            }
            return xml;
        }

        public override void ReadDeXml(AssessmentRecord de, string code)
        {
          
        }
        /// <summary>
        /// Lb is ignored.
        /// </summary>
        public override string GetJjff(ZaoJia_Property CurrentDwgc, int Lb = 0)
        {
            return CurrentDwgc.EVALUATION_SORT;
        }
    }
}
