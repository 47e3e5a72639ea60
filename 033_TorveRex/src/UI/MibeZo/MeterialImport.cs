/*
 * Extends the material import view in two ways: a bid-guarantee choice for one area, and a Word
 * import path for one template. For area DQ_XiShan on the node "保函" (guarantee letter), ShowLoad
 * adds two radio buttons, restores them from the project's GuaranteeType extra info, and
 * OnPrepareClose refuses to close until one is checked. Each newly checked button writes its label
 * back. When CheckIsAnBiao succeeds, btnImportFile_Click copies a chosen Word file, converts it to
 * PDF, adds the watermark, saves both files and sets FileLx; otherwise the base import runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorveRex.UI.WordShow;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using System.IO;

namespace TorveRex.UI.MibeZo
{
    [TBUIAttribute("8", true)]
    [TBUIAttribute("25", true)]
    public class MeterialImport : TorveRex.UI.WordShow.MeterialImport
    {
        /// <summary>
        /// These controls exist only after InitializeComponent_Ext has run; they stay null for
        /// every other area or node, so any code that reads them must sit behind the same area and
        /// node check.
        /// </summary>
        private RadioButton radiobtnBH;
        private RadioButton radioBtnBZJ;
      


        public override void ShowLoad()
        {
            // The radio buttons are built and restored before the IsOnGen early return, so they
            // are also present when the view is loaded during generation.
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_XiShan" && OpenNodeName == "保函")
            {               
                InitializeComponent_Ext();
                SetBHAndBZJ();              
            }
            if (IsOnGen)
            {
                return;
            }
            fileShowCtl1.CanVerifySign = false;
            // A non-empty result from InitDoc2Pdf is treated as a failure: progress ends and the
            // overlay is hidden without showing any file.
            if (!string.IsNullOrEmpty(InitDoc2Pdf()))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            // The viewer is only asked to show the PDF when the file is actually there; otherwise
            // the panel stays empty but the load still completes.
            if (File.Exists(pdfPath))
            {
                fileShowCtl1.ShowFile(pdfPath, true);
            }
          
            TorveRex.Bizlogic.Common.ResourceCulture.SetButtonUI(mainPanel);
            HideOpaqueLayer();
            TBContext.FireProcessEnd();
            return;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds a group box at (452,6), 214 by 27, to mainPanel, with "保证金" (deposit) at x=87 and
        /// "保函" at x=161. The handlers are attached here, so setting Checked later in SetBHAndBZJ
        /// also fires them and re-saves the same value.
        /// </summary>
        private void InitializeComponent_Ext()
        {
            GroupBox GBgroupBox1 = new GroupBox();
            this.radiobtnBH = new System.Windows.Forms.RadioButton();
            this.radioBtnBZJ = new System.Windows.Forms.RadioButton();
            // 
            // radioBtnBZJ
            // 
            this.radioBtnBZJ.AutoSize = true;
            this.radioBtnBZJ.ForeColor = System.Drawing.Color.Red;
            this.radioBtnBZJ.Location = new System.Drawing.Point(87, 7);
            this.radioBtnBZJ.Name = "radioBtnBZJ";
            this.radioBtnBZJ.Size = new System.Drawing.Size(59, 16);
            this.radioBtnBZJ.TabIndex = 5;
            this.radioBtnBZJ.TabStop = true;
            this.radioBtnBZJ.Text = "保证金";
            this.radioBtnBZJ.UseVisualStyleBackColor = true;
            this.radioBtnBZJ.CheckedChanged += new System.EventHandler(this.radioBtnBZJ_CheckedChanged);
            // 
            // radiobtnBH
            // 
            this.radiobtnBH.AutoSize = true;
            this.radiobtnBH.ForeColor = System.Drawing.Color.Red;
            this.radiobtnBH.Location = new System.Drawing.Point(161, 7);
            this.radiobtnBH.Name = "radiobtnBH";
            this.radiobtnBH.Size = new System.Drawing.Size(47, 16);
            this.radiobtnBH.TabIndex = 6;
            this.radiobtnBH.TabStop = true;
            this.radiobtnBH.Text = "保函";
            this.radiobtnBH.UseVisualStyleBackColor = true;
            this.radiobtnBH.CheckedChanged += new System.EventHandler(this.RadiobtnBH_CheckedChanged);
            // 
            // groupBox1
            // 
            GBgroupBox1.Controls.Add(this.radioBtnBZJ);
            GBgroupBox1.Controls.Add(this.radiobtnBH);
            GBgroupBox1.Location = new System.Drawing.Point(452, 6);
            GBgroupBox1.Name = "groupBox1";
            GBgroupBox1.Size = new System.Drawing.Size(214, 27);
            GBgroupBox1.TabIndex = 7;
            GBgroupBox1.TabStop = false;
            GBgroupBox1.Text = "投标担保情况";
            this.mainPanel.Controls.Add(GBgroupBox1);
        }

        /// <summary>
        /// Only the button that becomes checked saves; the uncheck event of the other button writes
        /// nothing, so the stored value is always the label checked last.
        /// </summary>
        private void RadiobtnBH_CheckedChanged(object sender, EventArgs e)
        {
            if (radiobtnBH.Checked)
            {
                TBContext.ProjectFileInfo.SaveProjectExInfor("GuaranteeType", "保函");
            }
           
        }

        private void radioBtnBZJ_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnBZJ.Checked)
            {
                TBContext.ProjectFileInfo.SaveProjectExInfor("GuaranteeType", "保证金");
            }            
        }

        private void SetBHAndBZJ()
        {
            // Builds the controls first if they are still missing, so the Checked assignments
            // below never meet null buttons.
            if (radioBtnBZJ == null || radiobtnBH == null)
            {
                InitializeComponent_Ext();
            }
            // Any stored value other than the two labels, including an empty one, leaves both
            // buttons unchecked, which then blocks closing until the user picks one.
            string GuaranteeType = TBContext.ProjectFileInfo.GetProjectInforEx("GuaranteeType");
            if (GuaranteeType == "保证金")
            {
                radioBtnBZJ.Checked = true;
            }
            else if (GuaranteeType == "保函")
            {
                radiobtnBH.Checked = true;
            }
        }
        public override bool OnPrepareClose()
        {
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_XiShan" && OpenNodeName == "保函")
            {
                // Closing is refused with the prompt "请选择【投标担保情况】" (select the bid guarantee type)
                // until one option is chosen; other areas and nodes go straight to the base check.
                if (!radioBtnBZJ.Checked && !radiobtnBH.Checked)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("请选择【投标担保情况】");
                    return false;
                }
            }
            return base.OnPrepareClose();
        }


        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            if (CheckIsAnBiao())
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
                dlg.Title = "打开";
                dlg.Filter = "支持文件类型(*.doc,*.docx)|*.doc;*.docx";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                int FileSize = TBContext.BasicDB.FileSize;
                FileInfo fif = new FileInfo(dlg.FileName);
                // FileSize is a limit in megabytes: a setting of 10 allows up to 10,485,760 bytes.
                // Larger files show tip W002 with that number, and nothing is imported.
                if (fif.Length > FileSize * 1024 * 1024)
                {
                    MsgTips tips = new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", TBContext.BasicDB.FileSize.ToString() } });
                    tips.ShowDialog();
                    return;
                }

                HideWarningPage();
                string str = dlg.FileName.Substring(dlg.FileName.LastIndexOf(".") + 1).ToLower();
                // The chosen file is copied into the temp folder under the node name plus a new
                // GUID and its original extension, so repeated imports never overwrite each
                // other's source copies.
                string path = TBContext.TemplateTmpPath + OpenNodeName + System.Guid.NewGuid().ToString() + "." + str;
                TBContext.FileOpi.Copy(dlg.FileName, path, true);

                ShowOpaqueLayer(mainPanel, 125, true, false);
                TBContext.FireInitProcessBar("准备转PDF", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType._104P_2LW);
                // The PDF path is fixed per node, and any earlier PDF is deleted before conversion
                // so a failed run cannot leave an old file behind under the new name.
                pdfPath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
                FileOpi.Delete(pdfPath);
                if (str == "doc" || str == "docx" || str == "bmp" || str == "png" || str == "jpg" || str == "xls" || str == "xlsx")
                {
                    TBContext.FireDoProcess("转PDF中，请耐心等待", 50);
                    convertPos = 50;
                    ZtbFileExternalProxy ent = new ZtbFileExternalProxy();
                    // A non-empty error string from the conversion stops the import after closing
                    // progress and the overlay; the temp copy stays, but nothing is saved to the
                    // project.
                    string err = ent.ConvertFile2PDF(path, pdfPath, true, true);
                    if (!string.IsNullOrEmpty(err))
                    {
                        TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                    }
                }
                else
                {
                    MsgBoxA.ShowWarning("导入文件格式不支持!");
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
                TBContext.FireDoProcess("保存PDF", 80);
                // MergeWithWater returns the watermarked PDF's path, which replaces pdfPath. The
                // source copy is saved with SaveFile and the PDF with SavePDF, both under the same
                // node name and catalog.
                pdfPath = TBContext.ProjectFileInfo.MergeWithWater(pdfPath, TBContext.ProjectFileInfo.CurrentProject.WaterPath, TBContext);
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, path, "0", "");
                TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);

                // The file type code derived from the extension is written into TBFiles.FileLx for
                // this node, inserted without quotes.
                string Filelx = TBContext.ProjectFileInfo.GetFileLXByFileTag(str);
                TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + Filelx + " where RealName='" + EscapeSql(OpenNodeName) + "' and FileCatalog='" + EscapeSql(FileCatalog) + "'");

                fileShowCtl1.ShowFile(pdfPath, true);
                TBContext.FireDoProcess("导入成功", 100);
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
            }
            else
            {
                base.btnImportFile_Click(sender, e);
            }
            return;
        }

        /// <summary>
        /// Returns true only when the template code is XEQHSZZQQBFB, this node's FileLX in
        /// tbfileForm is "7", and a file of type "912" exists on disk for the highest ZBDYTimes in
        /// TBFiles.
        /// </summary>
        public bool CheckIsAnBiao()
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XEQHSZZQQBFB")
            {
                string sql = "select FileLX  from tbfileForm where filecatalog='" + EscapeSql(this.FileCatalog) + "' and fileName='" + EscapeSql(this.OpenNodeName) + "'";
                string FileLX = this.TBContext.ProjectFileInfo.ExecuteToString(sql);
                if (FileLX != "7")
                {
                    return false;
                }
                int zbdyindex1 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string zipFileName1 = "";
                if (File.Exists(this.TBContext.ProjectFileInfo.GetFilePathByFileType("912", out zipFileName1, zbdyindex1)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
