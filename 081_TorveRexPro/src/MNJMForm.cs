/*
 * Runs a simulated decryption dialog. The two browse handlers gather an encrypted file and an
 * original file into the shared simulateInfo. The decrypt button then passes simulateInfo to a
 * SimulateDecrypt obtained from the context. The browse handlers can run in either order, and each
 * keeps the other's choice: one reads the other text box's Tag, the other reuses simulateInfo.
 * Loading the form shows the home window's mask layer and closing it hides the layer.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Models;
using AlvorioWinLib.Common;
using System;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro
{
    public partial class MNJMForm : BaseForm
    {
        /// <summary>
        /// 模拟解密信息
        /// </summary>
        public SimulateInfo simulateInfo;
        public MNJMForm()
        {


            this.InitializeComponent();
        }

        private void MNJMForm_Load(object sender, EventArgs e)
        {
            // Paired with HideMaskLayer in MNJMForm_FormClosing, so the mask stays up exactly
            // while this dialog is open.
            frmHomeBase.ShowMaskLayer();
        }

        private void btnBrowserJM_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "选择文件";
            openFileDialog.Filter = "文件|" + TBContext.BasicDB.GetAllFileFilter(new string[] { Constant.FilterString[1], Constant.FilterString[3] }, false);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtSelectFileJM.Text = Path.GetFileName(openFileDialog.FileName);
            // The Tag holds the full path while Text shows only the file name; the other browse
            // handler reads this Tag.
            txtSelectFileJM.Tag = openFileDialog.FileName;
            //读取要解密文件的信息
            simulateInfo = SimulateDecrypt.ReadTBFileInfo(openFileDialog.FileName);
            //加密文件路径
            simulateInfo.JMFilePath = openFileDialog.FileName;
            //解密文件路径
            if (txtSelectFileUnJM.Tag != null)
            {
                // ReadTBFileInfo yields a fresh object that replaces any earlier simulateInfo, so
                // an original file chosen earlier is copied back here from its Tag.
                simulateInfo.UnJMFilePath = txtSelectFileUnJM.Tag.ToString();
            }

            //解密临时文件夹
            string dectyptDir = this.TBContext.FileTmpPath + @"\" + Guid.NewGuid().ToString();
            // Each browse creates a new GUID-named folder under FileTmpPath; for a chosen file
            // a.b.tb, DecryptFile becomes that folder plus "a.b.zip", since only the text from the
            // last dot on is replaced.
            Directory.CreateDirectory(dectyptDir);
            //解密后的文件路径
            simulateInfo.DecryptFile = dectyptDir + @"\" + txtSelectFileJM.Text.Substring(0, txtSelectFileJM.Text.LastIndexOf(@".")) + ".zip";
        }

        private void btnBrowserUnJM_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "选择原加密文件文件";
            openFileDialog.Filter = "文件|" + TBContext.BasicDB.GetAllFileFilter(new string[] { Constant.FilterString[1], Constant.FilterString[3] }, true);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtSelectFileUnJM.Text = Path.GetFileName(openFileDialog.FileName);
            txtSelectFileUnJM.Tag = openFileDialog.FileName;

            // Null until an encrypted file has been chosen; a later encrypted-file choice replaces
            // this object but restores the path from the Tag.
            if (simulateInfo == null)
            {
                simulateInfo = new SimulateInfo();
            }
            //解密文件路径
            simulateInfo.UnJMFilePath = openFileDialog.FileName;
        }

        private void btnJM_MouseClick(object sender, MouseEventArgs e)
        {
            SimulateDecrypt simulateDecrypt = this.TBContext.GetExtType<SimulateDecrypt>();
            simulateDecrypt.frmHomeBase = frmHomeBase;
            simulateDecrypt.TBContext = this.TBContext;
            //检查不通过直接返回
            if (!simulateDecrypt.SimulateDecryptCheck(simulateInfo))
            {
                // simulateInfo is passed as is, so it is still null here if neither file has been
                // chosen.
                return;
            }
            //开始解密
            this.btnJM.Text = "正在解密...";
            //校验成功
            DecryptResult jmResult = simulateDecrypt.SimulateDecryptFile(simulateInfo);
            // Only False and SuccessOpenCAClient produce a message; any other result just restores
            // the button text.
            if (jmResult == DecryptResult.False)
            {
                MsgBox.ShowError("解密模拟失败:" + Environment.NewLine + "1、检查当前程序是否配置了与加密文件相关联的应用程序" + Environment.NewLine + "2、检查该文件是否是有效的CA文件 ");
            }
            else if (jmResult == DecryptResult.SuccessOpenCAClient)
            {
                MsgBox.ShowOK("解密模拟成功,使用CA专有解密客户端打开文件");
            }
            this.btnJM.Text = "解密";
        }

        private void MNJMForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmHomeBase.HideMaskLayer();
        }
    }
}
