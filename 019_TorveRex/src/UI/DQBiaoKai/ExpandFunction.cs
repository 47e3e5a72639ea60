/*
 * Adds project checks on top of TBContext. CheckGCBH decides whether a project may generate
 * opening info, based on its GCBH code or its template code. CheckXSDFile validates an XML file
 * against 投标文件.xsd in the application startup folder and gathers error and warning messages in the
 * shared ValidateInfos list. ExpandXsdCheck turns that list into one text.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Data;
using static TorveRex.Bizlogic.Golobal;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using TorveRex.UI;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using System.Data.SqlClient;
using TorveRex.UI.GenBiaoShu;
using System.Security.Cryptography.X509Certificates;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.BasicBag.Cache;
using TorveRex.Bizlogic.BasicBag.OperateConfig;
using TorveRex.Bizlogic.BasicBag.FormatXml;

namespace TorveRex.UI.DQBiaoKai
{
    public class ExpandFunction
    {
        public ExpandFunction(TorveRex.Bizlogic.global.TBContext TBContext)
        {
            this.TBContext = TBContext;
        }

        public TorveRex.Bizlogic.global.TBContext TBContext { get; set; }

        /// <summary>
        /// 判断是否为允许生成开标信息的工程
        /// </summary>
        /// <param name="GCBH"></param>
        /// <returns></returns>
        public bool CheckGCBH(string GCBH)
        {
            // Either of the two fixed codes passes, whatever the template; any other project
            // passes only with template "SXGCWFB(LHPZ)".
            if (GCBH.Equals("A1400000007001658001001") || GCBH.Equals("A1400000007002204004001"))
            {
                return true;
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("SXGCWFB(LHPZ)"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Holds the messages of the most recent check; the list is cleared at the start of each check.
        /// </summary>
        private List<string> ValidateInfos = new List<string>();

        /// <summary>
        /// Returns "" when validation finds nothing. Otherwise each message is followed by "\r\n"
        /// and the whole text is prefixed with the schema path and a colon. CheckXSDFile sets that
        /// path to "", so messages A and B give ":A\r\nB\r\n".
        /// </summary>
        public string ExpandXsdCheck(string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            string strFullXSDPath;
            List<string> info = CheckXSDFile(XmlFilePath, out strFullXSDPath);
            string ret = "";
            foreach (string str in info)
            {
                ret += str + "\r\n";
            }
            if (ret != "")
            {
                ret = strFullXSDPath + ":" + ret;
            }
            return ret;
        }


        /// <summary>
        /// 校验投标文件的xsd格式
        /// </summary>
        /// <returns></returns>
        public List<string> CheckXSDFile(string XmlFilePath, out string strFullXSDPath)
        {

            //获取文件对应的XSD
            strFullXSDPath = "";
            // The returned list is this same field. A later call therefore clears a list that an
            // earlier caller may still hold.
            ValidateInfos.Clear();
            string StartUpPath = System.Windows.Forms.Application.StartupPath;
            string strXSDPath = StartUpPath + "\\投标文件.xsd";

            System.Xml.Schema.XmlSchemaSet XSD = new System.Xml.Schema.XmlSchemaSet();
            // A null target namespace makes the schema set use the targetNamespace declared inside
            // the schema file.
            XSD.Add(null, XmlReader.Create(strXSDPath));
            XmlReaderSettings settings = new XmlReaderSettings();
            // Warnings are reported as well, and the handler adds both errors and warnings to the
            // same list without marking which is which.
            settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(XSD);
            settings.ValidationEventHandler += ((object obj, System.Xml.Schema.ValidationEventArgs e) =>
            {
                switch (e.Severity)
                {
                    case System.Xml.Schema.XmlSeverityType.Error:
                        {
                            ValidateInfos.Add(e.Message);
                            break;
                        }
                    case System.Xml.Schema.XmlSeverityType.Warning:
                        {
                            ValidateInfos.Add(e.Message);
                            break;
                        }
                    default: break;
                }
            });


            //打开校验文件
            System.Xml.XmlReader myReader = System.Xml.XmlReader.Create(XmlFilePath, settings);

            // Validation happens while the reader moves through the file, so reading to the end is
            // what fills the list. A file that is not well-formed throws from Read instead of
            // adding a message.
            while (myReader.Read())
            {
                if (myReader.IsStartElement())
                {
                    myReader.Read();
                }
            }

            myReader.Close();

            return ValidateInfos;
        }
    }
}
