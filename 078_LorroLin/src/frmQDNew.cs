// Own code written for the build: LorroLin.frmQDNew, the dialog the areas' new-project and tender-view forms (034, 030, 035)
// open to take a bill tender (or Q&A) file into the open project. Written from those callers: the file is
// chosen (the area's QDZBFileExt), read as a tender file, and its bill stored by ProjectFileInfo.InsertQDZBFile.
using System;
using System.IO;
using System.Windows.Forms;
using TorveRex;
using TorveRex.Bizlogic.@global;

namespace LorroLin
{
    public class frmQDNew : BaseForm
    {
        protected TextBox txtFile = new TextBox { Name = "txtFile", Dock = DockStyle.Top };
        protected Button btnBrouse = new Button { Name = "btnBrouse", Text = "选择清单招标(答疑)文件", Dock = DockStyle.Top };
        protected Button btnOK = new Button { Name = "btnOK", Text = "导入", Dock = DockStyle.Bottom };

        public frmQDNew()
        {
            Text = "导入清单招标(答疑)文件";
            mainPanel.Controls.AddRange(new Control[] { txtFile, btnBrouse, btnOK });
            btnBrouse.Click += (s, e) =>
            {
                string ext = TBContext.BasicDB.QDZBFileExt ?? "";
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = "清单招标(答疑)文件|*" + ext })
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        txtFile.Text = dlg.FileName;
                    }
                }
            };
            btnOK.Click += (s, e) => Import();
        }

        /// <summary>Stores the chosen file's bill in the open project; the dialog closes when it is stored.</summary>
        protected virtual void Import()
        {
            if (!File.Exists(txtFile.Text))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("请选择清单招标(答疑)文件!");
                return;
            }
            try
            {
                ZBFileInfo zbFile = ZBFileInfo.CreateInstance(TBContext.Area, "");
                zbFile.InitFormFile(txtFile.Text);
                zbFile.SeparateZBFile();
                TBContext.ProjectFileInfo.InsertQDZBFile(TBContext.ProjectFilePathName, zbFile);
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("导入清单招标文件失败", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("导入清单招标文件失败：" + ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
