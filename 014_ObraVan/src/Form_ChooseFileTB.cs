/*
 * Handles choosing a bid-list file and building a project from it. `button1_Click` sets the file
 * filter by project type and stores the chosen path in `FileQDName` and `ItemCodesTX`.
 * `OK_Btn_Click` validates the input, then generates the project file and decompresses the chosen
 * file to a fixed file under the startup folder. That fixed file is stored as an attachment,
 * examined to set the project type, and imported into the project database. The shared context
 * then receives the project path, domain and list type.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using AlvorioWinLib.Common;
using AlvorioExcelConverter.Bizlogic;
using ICSharpCode.SharpZipLib.GZip;
using AlvorioExcelConverter.Service;
using AlvorioExcelConverter.UI;
using AlvorioExcelConverter.Dom;

namespace ObraVan
{
    public class Form_ChooseFileTB : AlvorioExcelConverter.UI.Form_ChooseFileTB
    {
        #region 构造方法

        public Form_ChooseFileTB()
        {
        }

        #endregion

        #region 事件

        /// <summary>
        /// OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OK_Btn_Click(object sender, EventArgs e)
        {
            // Both the chosen list file and the project name box must be filled before anything is
            // created.
            if (string.IsNullOrEmpty(this.ItemCodesTX.Text.ToString()) || string.IsNullOrEmpty(this.ItemNameTX.Text.ToString()))
            {
                MsgBox.ShowInformation("请选择招标清单和存放路径！");
            }
            else
            {
                if (!IsRight()) return;

                AlvorioExcelConverter.Bizlogic.Common.GenProjectFile(ProjectFilePath);
                try
                {
                    // The decompressed output is written to a fixed path that every later step
                    // reads, so each run overwrites the previous file.
                    DelSole.DotZLibCompressor.DotZLib.Decompress(FileQDName, Application.StartupPath + "\\清单");

                    //清单文件保存到工程文件中
                    DB db = new DB(Common.GetConnStr(base.ProjectFilePath, ""), DB.ProviderType.Access2007);
                    // OLE DB parameters bind by position, not by name, so the `Add` calls below
                    // must follow the order of the placeholders in the SQL.
                    string sql = @"insert into Frame_AttachStorage(AttachGuid,AttachFileName,Content,CliengTag)
                               values(@AttachGuid,@AttachFileName,@Content,@CliengTag)";

                    OleDbCommand cmd = new OleDbCommand(sql, db.connection_oledb);
                    cmd.Parameters.Add(new OleDbParameter("AttachGuid", "招标清单"));
                    cmd.Parameters.Add(new OleDbParameter("AttachFileName", "招标清单"));
                    cmd.Parameters.Add(new OleDbParameter("Content", File.ReadAllBytes(Application.StartupPath + "\\清单")));
                     cmd.Parameters.Add(new OleDbParameter("CliengTag", Application.StartupPath + "\\清单"));
                    cmd.ExecuteNonQuery();

                    db.CloseConn();
                }
                catch (Exception ex)
                {
                    // On failure, the error text is shown and the method stops. The project file
                    // generated above stays on disk.
                    MsgBox.ShowWarning(ex.ToString());
                    return;
                }


                byte[] data = File.ReadAllBytes(Application.StartupPath + "\\清单");

                // The project type is taken from the decompressed content, so it can differ from
                // the type that chose the dialog filter.
                ConvertContext.Instance.ProjectType = ConvertContext.Instance.GetQDProjectType(data);

                string c = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + ProjectFilePath + ";Persist Security Info=True";
                ConvertContext.Instance.importEco(Application.StartupPath + "\\清单", c);

                ConvertContext.Instance.CurrentProjectFilePath = ProjectFilePath;

                ConvertContext.Instance.UpdateDomain(ConvertContext.Instance.ProjectType);


                // For type "5", the existing unit projects are cleared and replaced by one fixed
                // entry numbered "1".
                if (ConvertContext.Instance.ProjectType == "5")
                {
                    ConvertContext.Instance.ClearDWGC();
                    ConvertContext.Instance.AddGCToDB("土整项目", "土整项目", "1", "");
                }

                // Any other combo text leaves `QDType` unchanged before it is saved.
                if (this.comboBox1.Text == "投标") ConvertContext.Instance.QDType = 1;
                else if (this.comboBox1.Text == "招标控制价") ConvertContext.Instance.QDType = 2;

                ConvertContext.Instance.UpdateQDType(ConvertContext.Instance.QDType);

                this.DialogResult = DialogResult.OK;
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();
            // The file extension depends on the project type. Other types use the extension held
            // in `HouZhuizb`.
            if (ConvertContext.Instance.ProjectType=="2")
            {
                Dialog.Filter = "清单文件" + "(*.GLZB)|*.GLZB";
            }
            else if (ConvertContext.Instance.ProjectType == "3")
            {
                Dialog.Filter = "清单文件" + "(*.sdslzb)|*.sdslzb";
            }
            else if (ConvertContext.Instance.ProjectType == "5")
            {
                Dialog.Filter = "清单文件" + "(*.LZTDZB)|*.LZTDZB";
            }
            else
            {
                Dialog.Filter = "清单文件" + "(*." + ConvertContext.Instance.HouZhuizb + ")|*." + ConvertContext.Instance.HouZhuizb;
            }
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                this.ItemCodesTX.Text = this.FileQDName = Dialog.FileName;
            }
        }
        #endregion
    }
}
