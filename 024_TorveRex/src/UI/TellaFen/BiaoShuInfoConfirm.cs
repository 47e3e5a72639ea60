/*
 * Checks the bid-information values the user confirmed against the values read from the latest
 * tender bill file, and returns a text report of every mismatch. Each row of KBYLB is looked up in
 * a key-to-path map. The tender file of type "330" is written to the template temp folder and
 * turned into bill XML while xmlDocOrg is still null. GetQDAttributeValueByPath then reads the
 * bill value, and CompareValue decides whether it matches the confirmed one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.UI.GenBiaoShu;

namespace TorveRex.UI.TellaFen
{
    [ComVisible(true)]
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        public override string CompareQD()
        {
            Dictionary<string, string[]> dictionary = GetCompareQD();
            string value = "";
            string text = "";
            string text2 = "";
            XmlDocument xmlDocOrg = null;
            foreach (DataRowView item in KBYLB.DefaultView)
            {
                string text3 = item["value"].ToString();
                string text4 = item["Key"].ToString();
                string text5 = item["Attribute"].ToString();
                string strValue = item["id"].ToString();
                // Rows that have an Attribute are skipped unless the compare map holds their Key;
                // rows with an empty Attribute go on to the template-specific check below.
                if (!(string.IsNullOrEmpty(text5) || dictionary.ContainsKey(text4)))
                {
                    continue;
                }
                if (xmlDocOrg == null)
                {
                    string FileName;
                    // The newest round is the highest ZBDYTimes, so the file fetched below is the
                    // most recent tender or clarification version.
                    int num = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                    byte[] fileByFileType = TBContext.ProjectFileInfo.GetFileByFileType("330", out FileName, num);
                    if (fileByFileType == null)
                    {
                        // With no file the comparison stops here, and the caller gets an empty
                        // report even if earlier rows differed.
                        return "";
                    }
                    string templateTmpPath = TBContext.TemplateTmpPath;
                    if (System.IO.File.Exists(templateTmpPath + "\\" + FileName))
                    {
                        System.IO.File.Delete(templateTmpPath + "\\" + FileName);
                    }
                    System.IO.File.WriteAllBytes(templateTmpPath + "\\" + FileName, fileByFileType);
                    // xmlDocOrg is passed by reference below, so the bill XML is rebuilt only
                    // while that document stays null.
                    text2 = TBContext.QDContext.GetOrgEconXml(templateTmpPath + "\\" + FileName);
                }
                Dictionary<string, string[]> rowDictionary = dictionary;
                if (string.IsNullOrEmpty(text5))
                {
                    // For these two templates the map from GetCompareQD is kept; for all others
                    // the bill's own hash table, rebuilt on every such row, is used for this row.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "HLJGLSG" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "HLJGLSGLJDZBMB")
                    {
                        rowDictionary = TBContext.QDContext.GetQDHashTable("");
                    }
                    if (!rowDictionary.ContainsKey(text4))
                    {
                        continue;
                    }
                }
                // rowDictionary[text4] is safe here because both branches above skip keys the map
                // does not hold.
                text = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(text2, rowDictionary[text4], ref xmlDocOrg, strValue);
                if (!CompareValue(text, text3, strValue))
                {
                    // Each mismatch adds three CRLF-ended lines: the key, the confirmed value,
                    // then the bill value.
                    value = value + text4 + "与清单中的不一致\r\n";
                    value = value + "标书信息确认：" + text3 + "\r\n";
                    value = value + "清单：" + text + "\r\n";
                }
            }
            return value;
        }
    }
}
