/*
 * Dialog whose scan button deletes the ZSQLCA folder under the user's profile, then calls the
 * native deleteReg routine, and swaps in a finish button that closes the form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Management;

using Microsoft.Win32;
using System.IO;

namespace TorveRex.Detection
{
    public partial class ZSQLForm : BaseForm
    {
        public ZSQLForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Native export from DelCertificates.dll, called by ClearCert after the folder step.
        /// </summary>
        [DllImport("DelCertificates.dll")]
        public static extern Boolean deleteReg();

        private void CAExistForm_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
        }

        public static void ClearCert()
        {
            string destpath = System.Environment.GetEnvironmentVariable("USERPROFILE");
            // If the folder is absent, only the native call runs; Delete(true) removes its
            // contents recursively.
            if (Directory.Exists(destpath + "\\ZSQLCA"))
            {
                DirectoryInfo testFolderinfo = new DirectoryInfo(destpath + "\\ZSQLCA");
                testFolderinfo.Delete(true);
            }

            // 删除去证书注册表
            deleteReg();
        }

        // //扫描 按钮 //点击 事件
        private void btnStartClear_Click(object sender, EventArgs e)
        {
            // Both buttons sit at the same location, so hiding one and showing the other swaps
            // them in place.
            this.btnStartClear.Visible = false;
            picBoxIndetection.Image = TorveRex.Detection.Properties.Resources.ZSQL;
            //清除
            ClearCert();
            this.btnFinishClear.Visible = true;
            this.dSkinLabel1.Text = "清理成功，请插入UKey进行检测";
        }

        private void btnFinishClear_Click(object sender, EventArgs e)
        {
            this.Close();
        }
   
    }
}
