/*
 * Compares KBYLB rows with values read from a TBFiles file of type "330" and returns a text report
 * of every mismatch. Only rows whose key is in the table from GetCompareQD, or whose Attribute is
 * empty, are checked. The file is copied into TemplateTmpPath on the first such row and then
 * reused through pbzb and xmlDoc.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex;
using TalreNex.Controls;
using DSkin.Controls;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using System.Data;
using System.Xml;
using System.Runtime.InteropServices;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic;
using System.Linq;

namespace TorveRex.UI.IxnoRel
{
    [ComVisible(true)]
    public class BiaoShuInfoConfirm : global::TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
	{
        public override string CompareQD()
        {
            Dictionary<string, string[]> ht = GetCompareQD();
            string value2 = null;
            string str = "";
            string pbzb = "";
            System.Xml.XmlDocument xmlDoc = null;


            foreach (DataRowView drv in KBYLB.DefaultView)
            {
                string value = drv["value"].ToString();
                string key = drv["Key"].ToString();
                string attribute = drv["Attribute"].ToString();
                string beiZhuValue = drv["AttributeBeiZhu"].ToString();
                string attri_id = drv["id"].ToString();
                if (string.IsNullOrEmpty(attribute) || ht.ContainsKey(key))
                {
                    // xmlDoc is passed by ref to GetQDAttributeValueByPath below. This copy block
                    // runs again for a later row only while xmlDoc is still null.
                    if (xmlDoc == null)
                    {
                        string fname;
                        // The file is taken from the latest ZBDYTimes in TBFiles. When no path
                        // comes back the method returns an empty string, whereas a run with no
                        // mismatches returns null.
                        int times= TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                        string filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out fname,times);
                        if (string.IsNullOrEmpty(filePath))
                        {
                            return "";
                        }
                        string unZipPath = TBContext.TemplateTmpPath;
                        // A copy left in TemplateTmpPath from an earlier run is deleted before the
                        // fresh copy is made, and pbzb points at that copy for the lookups.
                        if (System.IO.File.Exists(unZipPath + "\\" + fname))
                        {
                            System.IO.File.Delete(unZipPath + "\\" + fname);
                        }
                        TBContext.FileOpi.Copy(filePath, unZipPath + "\\" + fname, true);
                        pbzb = (unZipPath + "\\" + fname);
                    }
                    Dictionary<string, string[]> pathHt = ht;
                    string pathKey = key;
                    if (string.IsNullOrEmpty(attribute))
                    {
                        // Rows with no attribute path are looked up by their remark value in a
                        // fresh table, used for this row only.
                        pathHt = TBContext.QDContext.GetQDHashTable("");
                        pathKey = beiZhuValue;
                        if (!pathHt.ContainsKey(beiZhuValue))
                        {
                            continue;
                        }
                    }
                    // Other rows are looked up by their key in ht.
                    str = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(pbzb, pathHt[pathKey], ref xmlDoc, attri_id, key,QDType);
                    // Each mismatch adds three lines: the key with the mismatch note, the
                    // confirmed value, and the list value. For example, key A with 5 against 6
                    // adds "A与清单中的不一致", "标书信息确认：5" and "清单：6".
                    if (!CompareValue(str, value))
                    {
                        value2 = value2 + key + "与清单中的不一致" + "\r\n";
                        value2 = value2 + "标书信息确认：" + value + "\r\n";
                        value2 = value2 + "清单：" + str + "\r\n";
                    }
                }
            }

            return value2;
        }
    }
}
