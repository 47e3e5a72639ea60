/*
 * Handles creating a new bid project from a tender, Q&A, bill or qualification file. On load, the
 * file dialog filters are built from the configured extension and the create button is disabled.
 * On click, the current project is closed, CA certificate details are read, and the file is
 * parsed. Its template code is checked against the supported list and its version must be 2.0 or
 * newer. After the user picks a save path, DoCreateProject runs on a worker thread with that path
 * and the parsed file. InsertQDZBFile offers to import a bill file through another form for most
 * templates.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using System.Drawing;

namespace TorveRex.UI.DorneVik
{
    [TBUIAttribute("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        protected override void frmNew_Load(object sender, EventArgs e)
        {
            string ext = TBContext.BasicDB.FileFilter;
            // Each pattern appends a suffix to the configured prefix. For example, a prefix ".x"
            // gives "*.xZF;*.xCF;*.xQF;*.xZS".
            openFileDialog1.Filter = "招标文件、答疑文件、清单文件、资审文件|*" + ext + "ZF;*" + ext + "CF;*" + ext + "QF" + ";*" + ext + "ZS";
            saveFileDialog1.Filter = "投标工程文件(*" + TBContext.BasicDB.ExtendFileName + ")|*" + TBContext.BasicDB.ExtendFileName;
            btnNew.Enabled = false;
            btnNew.EndColor = Color.FromArgb(255, 235, 215);
        }

        protected override void btnNew_Click(object sender, EventArgs e)
        {
            AlvorioWinLib.Common.Entity.EpModule module = new AlvorioWinLib.Common.Entity.EpModule();
            module.ModuleCode = "M_CloseProj";
            // The open project is closed first, even when a check below later stops the creation.
            base.frmHomeBase.OpenCustomForm(module);

            // Both buttons come back only when the save dialog is cancelled; the other early
            // returns leave them disabled.
            btnBrouse.EndColor = Color.FromArgb(255, 235, 215);
            btnNew.EndColor = Color.FromArgb(255, 235, 215);
            btnBrouse.Enabled = false;
            btnNew.Enabled = false;
            if (!File.Exists(txtFile.Text))
            {
                MsgBox.ShowQuestion("请选择招标或答疑文件!");
                return;
            }
            int ret;
            string certSN;
            try
            {
                // A CA initialisation failure stops creation. A thrown exception is only logged
                // and shown, and creation continues; ReleaseMemory runs in every case.
                ret = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                if (ret != 1)
                {
                    MsgBox.ShowError("CA驱动组件初始化失败，请检查CA驱动，或重新安装！");
                    return;
                }
                ret = AlvoRioCA.EpCertInit(0, "", "");
                if (ret != 0)
                {
                    certSN = AlvoRioCA.GetCertSN();
                    TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                    // True only when a serial number was read; if EpCertInit returns 0, these
                    // values keep what they held before.
                    TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(certSN);
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取CA锁失败!", ex);
                MsgBox.ShowError("读取CA锁失败!", ex);
            }
            finally
            {
                AlvoRioCA.ReleaseMemory();
            }
            pross.Minimum = 0;
            pross.Maximum = 100;
            pross.Value = 0;
            lblInfo.Visible = false;
            pross.Visible = true;
            ZBFileInfo zbFile = ZBFileInfo.CreateInstance(TBContext.Area, "");
            try
            {
                zbFile.InitFormFile(txtFile.Text);
                zbFile.SeparateZBFile();
                string fbCode = zbFile.UseZBTempCode;
                // The template check applies only when the supported list has rows; an empty list
                // accepts any code. Quotes are doubled for the filter expression, and a null code
                // becomes "".
                DataView dvFB = BasicDB.OpenFBList();
                if (dvFB.Count > 0)
                {
                    dvFB.RowFilter = "FBCode='" + (fbCode ?? "").Replace("'", "''") + "'";
                    if (dvFB.Count == 0)
                    {
                        throw new Exception("该版本不支持接受该招标文件！");
                    }
                }
                // The handlers are added on each click that gets this far, so repeated attempts
                // register them again.
                TBContext.InitProcessBar += new TorveRex.Bizlogic.@global.TBContext.ProcessHandler(TBContext_InitProcessBar);
                TBContext.DoProcess += new TorveRex.Bizlogic.@global.TBContext.ProcessHandler(TBContext_DoProcess);
                TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.Horizontal);
            }
            catch (Exception error)
            {
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", error);
                MsgBox.ShowError("招标或答疑文件有问题，无法正常解析:" + error.Message);
                return;
            }
            // A leading V is stripped before parsing. For example, "V1.5" gives 1.5, which is
            // below 2.0 and is refused. A single number is read as a major version, and a version
            // string that does not parse is reported as a file that cannot be read.
            bool isOldVersion;
            try
            {
                // A file with no version is treated as current.
                isOldVersion = !String.IsNullOrEmpty(zbFile.Version) && IsOldVersion(zbFile.Version);
            }
            catch (Exception error)
            {
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", error);
                MsgBox.ShowError("招标或答疑文件有问题，无法正常解析:" + error.Message);
                return;
            }
            if (isOldVersion)
            {
                MsgBox.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                return;
            }
            FileInfo fileinfo = new FileInfo(this.openFileDialog1.FileName);
            string extstr = fileinfo.Extension.ToLower();
            // The extension comes from the dialog's FileName and is lowercased, so ".JXQF" also
            // matches.
            if (extstr == ".jxqf" && !string.IsNullOrEmpty(zbFile.UseZBTempCode) && zbFile.UseZBTempCode == "JXJTSGQD")
            {
                MsgBox.ShowWarning("该招标文件为清单文件，投标软件不支持直接打开！");
                return;
            }
            saveFileDialog1.FileName = ComFunction.ReplaceFileName(zbFile.BiaoDuanMC + TBContext.BasicDB.ExtendFileName);
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                btnBrouse.Enabled = true;
                btnNew.Enabled = true;
                return;
            }
            // DoCreateProject receives the save path and then the parsed file, in this order,
            // inside one object array.
            thd = new System.Threading.Thread(this.DoCreateProject);
            thd.Start(new object[] { saveFileDialog1.FileName, zbFile });
        }

        private static bool IsOldVersion(string version)
        {
            // Only uppercase leading V characters are removed. For example, "3" parses as major 3
            // and is accepted, while "1.9.2" is compared as a Version and is refused.
            string v = version.TrimStart(new char[] { 'V' });
            int major;
            if (int.TryParse(v, out major))
            {
                return major < 2;
            }
            return new System.Version(v) < new System.Version("2.0");
        }
        /// <summary>
        /// 加载清单文件数据
        /// </summary>
        public override void InsertQDZBFile()
        {
            // The prompt appears only when a bill extension is set and lacks "QF"
            // (case-insensitive), the template filter passes, and the project's template is not
            // one of the five excluded codes.
            if (!string.IsNullOrEmpty(BasicDB.Instance.QDZBFileExt) && (!BasicDB.Instance.QDZBFileExt.ToUpper().Contains("QF")))
            {
                if (TBContext.ProjectFileInfo.FilterByTemplate4InsertQDZBFile() && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHS"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSFJ" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZHPG"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSLH" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSJTAQ")
                {
                    if (MsgBox.ShowQuestion("是否导入清单招标(答疑)文件？"))
                    {
                        LorroLin.frmQDNew frm = new LorroLin.frmQDNew();
                        frm.TBContext = this.TBContext;
                        frm.StartPosition = FormStartPosition.Manual;
                        // The import form opens 50 pixels right of and below this form.
                        frm.Location = new Point(this.Location.X + 50, this.Location.Y+50);
                        frm.ShowDialog();
                    }
                }
            }
        }
    }
}
