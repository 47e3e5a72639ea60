/*
 * Compares each confirmation row in KBYLB against the value read from the bill file and returns a
 * text report of mismatches. For the first row that needs comparing, it finds the bill file of
 * type "330" for the highest ZBDYTimes, copies it into the template temp folder and resolves the
 * path to read from. Each row's Key is then looked up in an attribute map to find where its value
 * lives, and the two values are checked with CompareValue. An empty result means every compared
 * row matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorveRex.UI;
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.UI.CAPageForm;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.velderio
{
    class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        public override string CompareQD()
        {
            Dictionary<string, string[]> QDAttrs = GetCompareQD();
            string QDValue;
            string CompareResult = "";
            string qdFilePath = "";
            XmlDocument doc = null;
            foreach (DataRowView row in KBYLB.DefaultView)
            {
                string Value = row["value"].ToString();
                string Key = row["Key"].ToString();
                string Attribute = row["Attribute"].ToString();
                string ID = row["id"].ToString();
                if (!string.IsNullOrEmpty(Attribute) && !QDAttrs.ContainsKey(Key)) continue;
                if (doc == null)
                {
                    string qdFileName = "";
                    // Takes the largest ZBDYTimes in TBFiles so that the newest file of that type
                    // is used.
                    int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                    string filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out qdFileName, times);
                    // With no bill file the method returns an empty string, which is the same
                    // result as finding no mismatches.
                    if (string.IsNullOrEmpty(filePath)) return "";
                    string tmpPath = TBContext.TemplateTmpPath;
                    // Any existing temp copy is deleted first so that the copy matches the current
                    // project file.
                    if (File.Exists(tmpPath + "\\" + qdFileName)) File.Delete(tmpPath + "\\" + qdFileName);
                    TBContext.FileOpi.Copy(filePath, tmpPath + "\\" + qdFileName, true);
                    qdFilePath = TBContext.QDContext.GetOrgEconXml(tmpPath + "\\" + qdFileName);
                    //判断是否是招标限价的项目。如果是的话从清单的服务器中取得数据
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("IsCALMERIX") == "true")
                    {
                        // When IsCALMERIX is "true", the copied file itself is read instead of the
                        // path returned by GetOrgEconXml.
                        qdFilePath = tmpPath + "\\" + qdFileName;
                    }
                }
                //只有在需要从清单中获取属性的时候才执行
                Dictionary<string, string[]> rowAttrs = QDAttrs;
                if (string.IsNullOrEmpty(Attribute))
                {
                    // For a row with no Attribute, the bill's own table is used instead of the map,
                    // and the row is skipped if its Key is absent.
                    rowAttrs = TBContext.QDContext.GetQDHashTable("");
                    if (!rowAttrs.ContainsKey(Key)) continue;
                }
                // doc is passed by ref so a loaded document can be reused for later rows; the
                // setup block above runs again for as long as doc stays null.
                QDValue = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(qdFilePath, rowAttrs[Key], ref doc, ID, Key,"Common");
                if (!CompareValue(QDValue, Value))
                {
                    // Each mismatch adds three lines: the key, the confirmed value and the bill
                    // value, each ending with CRLF.
                    CompareResult += Key + "与清单中的不一致\r\n";
                    CompareResult += "标书信息确认：" + Value + "\r\n";
                    CompareResult += "清单：" + QDValue + "\r\n";
                }
            }
            return CompareResult;
        }
    }
}
