/*
 * Builds the bid summary confirmation dialog when it loads, filling the KBYLB table and then
 * showing it in dataGridView1. Each summary row comes either from rows already stored in
 * TBYiLanBiao or from the configured template rows. A template row gets its value from the bid
 * letter HTML, loaded once into webBrowser1, or from the tender XML, loaded once into xd.
 * KBYLB_change then puts the certificate's unit name in any bidder unit rows. Empty value cells
 * are made editable unless exactly one install-type form exists. The dialog closes early with OK
 * when there is nothing to confirm, and with Cancel when a source cannot be used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using System.Xml;
using log4net;
using System.Threading;
using System.Data;
using System.Drawing;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using static TorveRex.Bizlogic.Golobal;
using NorvoBex;
using AlvorioWinLib.Common;

using ComFunction = TorveRex.Bizlogic.ComFunction;
namespace TorveRex.UI.ObmeTor
{
    [ComVisible(true)]
    public class BiaoShuInfoConfirm : UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            // Default summary template rows for the current area, region, section type and project
            // type; each row names a key, a source attribute and an optional XPath.
            DataView kbview = this.TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, this.TBContext.ProjectFileInfo.CurrentProject.XMType);

            // The Attribute column is added because stored rows lack it; it is filled for new rows
            // and read by the grid loop to skip system rows.
            KBYLB = this.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            KBYLB.Columns.Add("Attribute");

            // Rows already stored in TBYiLanBiao replace the default open-bid template rows, so
            // the loop below adds nothing.
            if (KBYLB.Rows.Count > 0)
            {
                kbview.Table.Rows.Clear();
            }

            #region 投标单位
            // For a qualification-review project with no stored rows the summary is reduced to the
            // bidder name alone, whatever was configured.
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
            {
                kbview.Table.Rows.Clear();
                DataRow newrow = kbview.Table.NewRow();
                newrow["KeyName"] = "投标人名称";
                newrow["Attribute"] = "sys_TBDW";
                kbview.Table.Rows.Add(newrow);
            }

            // Both sources are loaded lazily on first need and reused for later rows; tbhtml only
            // marks that the bid letter has been loaded, while values are read from webBrowser1.
            XmlDocument xd = null;
            WebBrowser tbhtml = null;

            if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
            {
                KBYLB.Rows.Clear();
                
            }
            
            foreach (DataRowView drv in kbview)
            {
                string key = drv["KeyName"].ToString();
                string keyExt = drv["keyExt"].ToString();
                string Attribute = drv["Attribute"].ToString();
                string atrrPath = drv["AtrrPath"].ToString();
                string typeDec = "";

                if (drv.Row.Table.Columns.Contains("KeyType"))
                {
                    typeDec = drv["KeyType"].ToString();
                }
                string value = "";

                if (string.IsNullOrEmpty(atrrPath))
                {
                    #region 取值
                    if (string.IsNullOrEmpty(Attribute))
                    {
                        // A row with neither an XPath nor an attribute gets the literal value "r".
                        value = "r";
                    }
                    else
                    {
                        if (tbhtml == null)
                        {
                            // The bid letter form is looked up by FileLX = 1 first, then by a name
                            // containing the bid letter text.
                            DataView TBView = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if (TBView.Count == 0)
                            {
                                TBView = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            }
                            // Loading stops with Cancel when no form is found or the first match
                            // has DisplayType 25.
                            if (TBView.Count == 0 || TBView[0][2].ToString() == "25")
                            {
                                Log.Info("未找到默认投标函节点");
                                MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }
                            // GetFile returns a location that webBrowser1 navigates to as a URI.
                            string InitText = this.TBContext.ProjectFileInfo.GetFile(TBView[0][0].ToString(), TBView[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(InitText))
                            {
                                this.TBContext.CopyTempCtyle();
                                tbhtml = new WebBrowser();
                                webBrowser1.Url = new Uri(InitText);
                                // Polling with DoEvents keeps the UI pumping until navigation
                                // completes, so the document can be read synchronously in this
                                // same loop.
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }

                        // If the bid letter text was empty, nothing was navigated, and the value
                        // stays empty unless a document is already present.
                        if (webBrowser1.Document != null)
                        {
                            value = ComFunction.GetHtmlValue(webBrowser1.Document, Attribute);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 从xml取值
                    if (xd == null)
                    {
                        string fileName = "";
                        // The tender XML, file type "330", is taken from the highest ZBDYTimes,
                        // i.e. the latest tender version.
                        int max = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] buff = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, max);
                        // Without a tender XML the dialog ends with OK and the summary is skipped.
                        if (buff == null)
                        {
                            this.DialogResult = DialogResult.OK;
                            return;
                        }

                        string xmlFile = this.TBContext.TemplateTmpPath;
                        // Rejects a stored file name that resolves outside the temp folder, e.g.
                        // "..\a.xml".
                        if (!IsInsideFolder(xmlFile, xmlFile + @"\" + fileName))
                        {
                            Log.Info("招标文件XML文件名无效：" + fileName);
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                        if (File.Exists(xmlFile + @"\" + fileName))
                        {
                            File.Delete(xmlFile + @"\" + fileName);
                        }
                        File.WriteAllBytes(xmlFile + @"\" + fileName, buff);
                        xd = new XmlDocument();
                        xd.Load(xmlFile + @"\" + fileName);
                    }

                    // atrrPath is an XPath; with no attribute named the node's inner text is used,
                    // and a missing node gives "".
                    XmlNode xn = xd.SelectSingleNode(atrrPath);
                    if (string.IsNullOrEmpty(Attribute))
                    {
                        value = xn == null ? "" : xn.InnerText;
                    }
                    else
                    {
                        // A missing node or attribute gives an empty value rather than an exception.
                        value = xn == null || xn.Attributes[Attribute] == null ? "" : xn.Attributes[Attribute].Value;

                    }
                    #endregion
                }
                DataRow dr = KBYLB.NewRow();
                dr["key"] = key;
                dr["Attribute"] = Attribute;
                dr["value"] = value;
                dr["keyExt"] = keyExt;
                // Type is 1 for rows without a unit suffix in keyExt and 0 for rows that have one.
                dr["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    dr["AttributeBeiZhu"] = typeDec;
                }
                KBYLB.Rows.Add(dr);

            }

            // With no rows at all the dialog closes with OK without being shown.
            if (KBYLB.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            KBYLB_change(KBYLB);

            this.Visible = true;
            //tb开标一览表定位显示
            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);
            // Places the dialog's top-left corner 175 px left of and 150 px above the working area
            // centre; for a 1920×1040 area that is (785, 370).
            this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = KBYLB;

            // Number of forms with DisplayType 19 or 9; empty cells become editable unless this
            // count is exactly 1, so 0 or 2 both allow editing.
            int installTp = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                // System-filled rows (EP_ prefix or the bidder name) are never made editable here.
                if (drv["Attribute"].ToString().StartsWith("EP_") || drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                {
                    // An empty cell in column 1 is replaced with a plain text box cell; it is
                    // unlocked and highlighted pale yellow only when editing is allowed.
                    dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                    if (installTp != 1)
                    {
                        dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Checks that filePath resolves under baseFolder. The appended separator stops a sibling
        /// folder from matching, e.g. root "C:\tmp\" rejects "C:\tmp2\a". The comparison ignores
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            string root = Path.GetFullPath(baseFolder + @"\");
            string full = Path.GetFullPath(filePath);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void KBYLB_change(DataTable dt)
        {
            // The unit name comes from the CA proxy's certificate info; when that is empty it
            // falls back to the CA context.
            string CertUnitName = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN★GetCertUnitName★GetCertConext", new Dictionary<string, string>() { { "IsNeedRegistCert", IsRegistCert.ToString() } }).CertUnitName;
            if (string.IsNullOrEmpty(CertUnitName))
            {
                CertUnitName = TBContext.CAContext.GetCertUnitName();
            }

            // Every row whose key contains the bidder unit text takes the certificate unit name;
            // if no name was found, the values are left unchanged.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["key"].ToString().Contains("投标单位") && !string.IsNullOrEmpty(CertUnitName))
                {
                    dt.Rows[i]["value"] = CertUnitName;
                }
            }
        }
    }
}
