/*
 * Builds part of the bid-information confirmation form: a credit-check notice panel with a
 * clickable link, and the lookup of opening values from the project's bill-of-quantities file.
 * ShowCreditInfoTip swaps the existing label for a panel and routes link clicks to LinkClicked,
 * which opens the stored link target. IsQDNew and getDate fetch the same type "330" file into a
 * temp folder, unzip it when flagged and signed as an archive, and read XML from it. Both
 * overwrite the same temp file path, so each re-fetches rather than reusing the other's copy.
 * GetQDValue fills the "value" column of the KBYLB rows from that file through the QD context.
 */
using Alvorio.Minonor.Api;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.@global.BasicDB;
using TorveRex.Bizlogic.@global.ZBTempManage;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TorveRex.UI.GenBiaoShu;
using TorveRex.Bizlogic.@global;
using CefSharp.WinForms;
using static TorveRex.Bizlogic.@global.TBContext;
using System.Drawing;

namespace TorveRex.Bizlogic.lorvenia
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Replaces label1 with a wider panel placed 5 pixels above label1's old position and
        /// holding the notice text plus the credit-check result. Calling it a second time adds
        /// another panel, because label1 is no longer in mainPanel to remove.
        /// </summary>
        private void ShowCreditInfoTip(string tip)
        {
            // The check keeps Remove from running when label1 was already taken out or never
            // added.
            if (mainPanel.Controls.Contains(label1))
            {
                mainPanel.Controls.Remove(label1);
            }

            FlowLayoutPanel contentPanel = new FlowLayoutPanel();
            contentPanel.Location = new Point(label1.Location.X, label1.Location.Y - 5);
            contentPanel.Size = new Size(766, 130);
            contentPanel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            contentPanel.Padding = new Padding(8);

            var flowLayoutPanel11 = contentPanel;
            mainPanel.Controls.Add(flowLayoutPanel11);

            LinkLabel linkLabel = new LinkLabel();

            linkLabel.Font = new System.Drawing.Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            linkLabel.ForeColor = label1.ForeColor;
            linkLabel.AutoSize = true;

            // The last line appends the caller's tip, so the link offset computed below depends
            // only on the fixed text before it.
            string text = $" 重要提醒：标书确认信息为开标信息，请确保和投标函内容一致，否则可能会有废标风险！\r\n" +
                $" 已与信用江苏对接，如存在失信行为，则[投标保证金递交方式]无法选择[信用承诺]。\r\n" +
                $" 详情可至[信用江苏]，省中心门户网站/主体库信用信息板块查看。如需修复请联系信息来源。\r\n" +
                $" 信用核查结果：{tip}";

            linkLabel.Text = text;

            // Clicks reach LinkClicked, which reads the target from the link's LinkData rather
            // than from the label text.
            linkLabel.LinkClicked += LinkClicked;

            linkLabel.LinkColor = System.Drawing.Color.Blue;
            linkLabel.VisitedLinkColor = System.Drawing.Color.Purple;
            linkLabel.ActiveLinkColor = System.Drawing.Color.Red;


            // Only the bracketed name becomes clickable: the start is its first index in the text
            // and the length is the marker's length, so the plain mention of the same name on the
            // line before stays unlinked.
            linkLabel.Links.Add(text.IndexOf("[信用江苏]"), "[信用江苏]".Length, "https://credit.zaltadex.gov.cn/credit/xygs/index.jhtml");

            contentPanel.Controls.Add(linkLabel);

            this.ClientSize = new System.Drawing.Size(788, 578);
        }

        /// <summary>
        /// Marks the link visited so it takes VisitedLinkColor, then opens the stored target only
        /// when LinkData is a non-empty string; a link added without data does nothing.
        /// </summary>
        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            e.Link.Visited = true;
            string url = e.Link.LinkData as string;
            if (!string.IsNullOrEmpty(url))
            {
                ComFunction.CallWebBrowserRun(url, false);
            }
        }

        /// <summary>
        /// For each KBYLB row whose Key appears in the QD hash table, the value is replaced with
        /// the one read from the organisation XML; rows with other keys keep their value.
        /// </summary>
        private void GetQDValue()
        {
            Dictionary<string, string[]> QDHashTable = this.TBContext.QDContext.GetQDHashTable("");
            string projectInfoValue;
            string OrgEconPath = "";
            XmlDocument xmldoc = null;
            foreach (DataRowView dataRowView in this.KBYLB.DefaultView)
            {
                dataRowView["value"].ToString();
                string TBObjKeyName = dataRowView["Key"].ToString();
                dataRowView["Attribute"].ToString();
                string id = dataRowView["id"].ToString();
                if (QDHashTable.ContainsKey(TBObjKeyName))
                {
                    // The file copy and XML extraction run only while xmldoc is still null, and
                    // xmldoc is passed by ref below so the called method can fill it and skip this
                    // block for later rows.
                    if (xmldoc == null)
                    {
                        string TBName;
                        // The latest ZBDYTimes picks which stored version of the type "330" file
                        // is fetched.
                        int ZBDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                        string filetable = this.TBContext.ProjectFileInfo.GetFilePathByFileType("330", out TBName, ZBDYTimes);
                        if (string.IsNullOrEmpty(filetable))
                        {
                            // With no file path the whole loop stops, leaving every remaining row
                            // unchanged.
                            return;
                        }
                        string TmpPath = this.TBContext.TemplateTmpPath;
                        if (File.Exists(TmpPath + "\\" + TBName))
                        {
                            File.Delete(TmpPath + "\\" + TBName);
                        }
                        this.TBContext.FileOpi.Copy(filetable, TmpPath + "\\" + TBName, true);
                        OrgEconPath = this.TBContext.QDContext.GetOrgEconXml(TmpPath + "\\" + TBName);
                    }
                    projectInfoValue = this.TBContext.ProjectFileInfo.GetQDAttributeValueByPath(OrgEconPath, QDHashTable[TBObjKeyName], ref xmldoc, id, TBObjKeyName, "Common");

                    dataRowView["value"] = projectInfoValue;
                }
            }
        }
        /// <summary>
        /// True as soon as TBFileForm has at least one row with DisplayType '900', otherwise false.
        /// </summary>
        private bool ishaveBzj()
        {
            if (this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where DisplayType='900' ", null).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true straight away for XMType "3". Otherwise it loads the type "330" file and
        /// returns false when that file is absent, when neither JingJiBiao path matches, or when
        /// its Version attribute is exactly "2.0"; any other version, including a missing one,
        /// gives true.
        /// </summary>
        private bool IsQDNew()
        {
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                return true;
            }

            string TBName;
            byte[] filedata = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out TBName, 0);
            if (filedata == null)
            {
                return false;
            }
            // The temp copy is deleted first and rewritten so a file left by an earlier call is
            // never read.
            string TmpPath = this.TBContext.GetTemplatePath() + "\\tmp";
            if (File.Exists(TmpPath + "\\" + TBName))
            {
                File.Delete(TmpPath + "\\" + TBName);
            }
            File.WriteAllBytes(TmpPath + "\\" + TBName, filedata);
            string TmpTBPath = this.TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
            if (Directory.Exists(TmpTBPath))
            {
                Directory.Delete(TmpTBPath, true);
            }
            string iszip = this.TBContext.ProjectFileInfo.GetProjectInforEx("IsZip");
            // IsZip counts as set for "true" or "-1" in any letter case.
            if (iszip.ToLower().Equals("true") || iszip.ToLower() == "-1")
            {
                FileStream fileStream = File.OpenRead(TmpPath + "\\" + TBName);
                byte[] filestart = new byte[2];
                fileStream.Read(filestart, 0, 2);
                fileStream.Close();
                // Only a file whose first two bytes match this signature is unzipped; a flagged
                // file without them is read as plain XML.
                if (filestart[0] == 80 && filestart[1] == 75)
                {
                    this.TBContext.ZipFile.UnZipFile(TmpPath + "\\" + TBName, TmpTBPath, "");
                    DirectoryInfo dirinfo = new DirectoryInfo(TmpTBPath);
                    FileInfo[] info = dirinfo.GetFiles();
                    // The first file extracted overwrites the temp copy, so the XML load below
                    // reads the unpacked content.
                    File.Copy(TmpTBPath + "\\" + info[0].Name, TmpPath + "\\" + TBName, true);
                }
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(TmpPath + "\\" + TBName);
            // The JingJiBiao node is looked for under XiangMuInfo first, then as the document
            // root.
            XmlNode node = xmldoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");

            if (node == null)
            {
                node = xmldoc.SelectSingleNode("/JingJiBiao");
            }
            if (node == null)
            {
                return false;
            }
            XmlElement ele = (XmlElement)node;
            if (ele != null && ele.GetAttribute("Version") == "2.0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a key/value view built from the opening-information config rows, each read from
        /// the bid XML by its AtrrPath and optional Attribute, or null when no type "330" file
        /// exists.
        /// </summary>
        private DataView getDate(bool isNewQD)
        {
            string TBName;
            // 江苏省投标工程量清单文件类型是330
            byte[] filedata = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out TBName, 0);
            if (filedata == null)
            {
                return null;
            }
            string TmpPath = this.TBContext.GetTemplatePath() + "\\tmp";
            // 存放临时文件的路径
            if (File.Exists(TmpPath + "\\" + TBName))
            {
                File.Delete(TmpPath + "\\" + TBName);
            }
            File.WriteAllBytes(TmpPath + "\\" + TBName, filedata);
            string TmpTBPath = this.TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
            if (Directory.Exists(TmpTBPath))
            {
                Directory.Delete(TmpTBPath, true);
            }
            // 检测文件是否压缩过
            string iszip = this.TBContext.ProjectFileInfo.GetProjectInforEx("IsZip");
            if (iszip.ToLower().Equals("true") || iszip.ToLower() == "-1")
            {
                FileStream fileStream = File.OpenRead(TmpPath + "\\" + TBName);
                byte[] filestart = new byte[2];
                fileStream.Read(filestart, 0, 2);
                fileStream.Close();
                if (filestart[0] == 80 && filestart[1] == 75)
                {
                    this.TBContext.ZipFile.UnZipFile(TmpPath + "\\" + TBName, TmpTBPath, "");
                    DirectoryInfo dirinfo = new DirectoryInfo(TmpTBPath);
                    FileInfo[] info = dirinfo.GetFiles();
                    File.Copy(TmpTBPath + "\\" + info[0].Name, TmpPath + "\\" + TBName, true);
                }
            }

            XmlDocument xmldoc = new XmlDocument();
            // For XMType "3" without the project-info entry, the bytes go through FileDecode, and
            // the temp file is then overwritten with a file copied from the template folder, which
            // is what gets loaded.
            if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetProjectInforEx("新版水利清单")))
            {
                FileDecode(File.ReadAllBytes(TmpPath + "\\" + TBName));
                File.Copy(TBContext.GetTemplatePath() + "\\EflexLabelBar.ocx", TmpPath + "\\" + TBName, true);
            }
            xmldoc.Load(TmpPath + "\\" + TBName);

            // Config type "20" is the default; the two listed template codes switch it to "30".
            var kaibiaoConfig = TBContext.BasicDB.GetKaiBiaoInfo("苏州市", this.TBContext.DQInfo, "20", this.TBContext.ProjectFileInfo.CurrentProject.XMType);
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLSGZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLFWZBWFB")
            {
                kaibiaoConfig = TBContext.BasicDB.GetKaiBiaoInfo("苏州市", this.TBContext.DQInfo, "30", this.TBContext.ProjectFileInfo.CurrentProject.XMType);
            }


            // dv is the same view as kaibiaoConfig, so the RowFilter set below changes that view
            // itself.
            DataView dv = kaibiaoConfig;
            // For the new format only the total bid price row is kept, plus the unit name row for
            // the three listed template codes; otherwise every config row is read.
            if (isNewQD)
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLSGZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLFWZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTYSZBFBWFB")
                {
                    dv.RowFilter = "KeyName='投标总价' or KeyName='单位名称'";
                }
                else
                {
                    dv.RowFilter = "KeyName='投标总价'";
                }
            }

            DataTable dt = new DataTable();
            dt.Columns.Add("key");
            dt.Columns.Add("value");
            foreach (DataRowView dr in dv)
            {
                string key_name = dr["KeyName"].ToString();
                string attribute = dr["Attribute"].ToString();
                string atrr_path = dr["AtrrPath"].ToString();
                string value = "";
                // A configured path that matches no node gives an empty value.
                XmlNode node = xmldoc.SelectSingleNode(atrr_path);
                // With an empty Attribute the node's inner text is used; for example a row with
                // Attribute "Jine" takes that attribute's value, or "" when the node lacks it.
                if (string.IsNullOrEmpty(attribute))
                {
                    value = node == null ? "" : node.InnerText;
                }
                else
                {
                    value = node == null || node.Attributes[attribute] == null ? "" : node.Attributes[attribute].Value;
                }

                DataRow row = dt.NewRow();
                row["key"] = key_name;
                row["value"] = value;
                dt.Rows.Add(row);
            }
            return dt.DefaultView;
        }

    }
}
