// Written from its callers (FormMain, FormScanQRCode): the small status window. As an overlay it
// shows a message (ShowForm/Hide); as a dialog it runs the job that Start* set up (load, encrypt, export) and
// closes with OK when the job succeeded, else with strDesc set.
// Encryption: one random AES-256 key per batch; each file becomes <name>.enc = 16-byte IV + AES-CBC(PKCS7) data;
// the key is sealed with the scanned encryption certificate's RSA public key (PKCS#1 v1.5) and stored, with the
// certificate's serial and CA type, as EncryptInfoJson in EncryptInfo.json beside the .enc files. That envelope
// is what the decrypt flow (ScanQRHelper + SetEncryptEnvelopeDto) hands to the service to open.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using alnedor.Business.Dto;
using alnedor.Business.Vo;
using static GlobalParams;

namespace App_EncryptUtility
{
    public class FormStatus : Form
    {
        public Label labelMsg;
        public string strDesc = "";
        public const string EncryptInfoFileName = "EncryptInfo.json";
        private Func<bool> job;
        private Form ownerForm;

        public FormStatus()
        {
            labelMsg = new Label();
            labelMsg.Dock = DockStyle.Fill;
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            labelMsg.ForeColor = Color.White;
            Controls.Add(labelMsg);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(51, 51, 51);
            Size = new Size(200, 50);
            Shown += FormStatus_Shown;
        }

        public FormStatus(Form owner) : this()
        {
            ownerForm = owner;
        }

        /// <summary>以非模态方式在(x,y)居中显示提示</summary>
        public void ShowForm(string msg, int x, int y)
        {
            labelMsg.Text = msg;
            Location = new Point(x - Width / 2, y - Height / 2);
            if (!Visible)
            {
                if (ownerForm != null) { Show(ownerForm); } else { Show(); }
            }
        }

        private void FormStatus_Shown(object sender, EventArgs e)
        {
            if (job == null) return;
            BeginInvoke(new Action(RunJob));
        }

        private void RunJob()
        {
            Func<bool> j = job;
            job = null;
            bool ok = false;
            try
            {
                Application.DoEvents();
                ok = j();
            }
            catch (Exception ex)
            {
                strDesc = ex.Message;
                LogHelper.LogException(ex);
            }
            DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
        }

        public void StartLoadFiles(string[] filepaths, FormMain formMain)
        {
            strDesc = "";
            job = () => LoadFiles(filepaths, formMain.classListCurrent, formMain.flowLayoutPanel1.Controls);
        }

        public void StartEncryptFiles(string encPubCert, string encCertSn, string caOrgType, UserInfoVo userInfo, FormMain formMain)
        {
            strDesc = "";
            job = () => EncryptFiles(encPubCert, encCertSn, caOrgType, userInfo, formMain.classListUnenc, formMain.classListEnc, formMain.flowLayoutPanel1.Controls);
        }

        public void StartLeadOutFiles(FormMain formMain)
        {
            strDesc = "";
            job = () => LeadOutFiles(formMain.classListEnc, formMain.classListOutput, formMain.flowLayoutPanel1.Controls);
        }

        /// <summary>复制所选文件到当前分类目录并登记</summary>
        private bool LoadFiles(string[] filepaths, FileClassList list, Control.ControlCollection fileControls)
        {
            foreach (string path in filepaths)
            {
                FileInfo file1 = new FileInfo(path);
                FileInfo file2 = new FileInfo(list.itemSelectedDir + file1.Name);
                if (File.Exists(file2.FullName)) { continue; }
                labelMsg.Text = "正在加载文件 " + file1.Name;
                Application.DoEvents();
                File.Copy(file1.FullName, file2.FullName, false);
                file2.Refresh();

                EncFileInfo efi = new EncFileInfo();
                efi.index = list.itemSelectedFileList.Count;
                efi.fileOriPath = file1.FullName;
                efi.fileCopyPath = file2.FullName;
                efi.fileName = file2.Name;
                efi.fileType = file2.Extension;
                efi.fileSize = file2.Length > 10485760 ? (file2.Length / 1024.0 / 1024.0).ToString("0.0") + "MB" : (file2.Length / 1024.0).ToString("0.0") + "KB";
                new EncryptFileInfo(fileControls, efi, 1);
                list.itemSelectedFileList.Add(efi);
            }
            File.WriteAllText(list.itemSelectedDir + "f.json", JsonConvert.SerializeObject(list.itemSelectedFileList) + "|" + list.fileDestPath);
            list.AlterClassFileCount(list.itemSelectedFileList.Count);
            return list.itemSelectedFileList.Count > 0;
        }

        /// <summary>用扫码取得的加密证书加密未加密分类中的全部文件</summary>
        private bool EncryptFiles(string encPubCert, string encCertSn, string caOrgType, UserInfoVo userInfo, FileClassList src, FileClassList dst, Control.ControlCollection fileControls)
        {
            X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(encPubCert));
            RSA rsa = (RSA)cert.PublicKey.Key;
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                foreach (EncFileInfo efi in src.itemSelectedFileList)
                {
                    labelMsg.Text = "正在加密文件 " + efi.fileName;
                    Application.DoEvents();
                    EncFileInfo enc = new EncFileInfo
                    {
                        index = dst.itemSelectedFileList.Count,
                        fileOriPath = efi.fileOriPath,
                        fileCopyPath = efi.fileCopyPath,
                        fileName = efi.fileName,
                        fileType = efi.fileType,
                        fileSize = efi.fileSize,
                        fileEcodedPath = dst.itemSelectedDir + efi.fileName + ".enc"
                    };
                    EncryptFile(aes.Key, efi.fileCopyPath, enc.fileEcodedPath);
                    new EncryptFileInfo(fileControls, enc, 2);
                    dst.itemSelectedFileList.Add(enc);
                }

                EncryptInfoJson info = new EncryptInfoJson();
                info.encryptInfoList.Add(new EncryptInfo
                {
                    key = userInfo.personalTransactionCode,
                    encCertSn = encCertSn,
                    caOrgType = caOrgType,
                    encryptStr = Convert.ToBase64String(rsa.Encrypt(aes.Key, RSAEncryptionPadding.Pkcs1))
                });
                File.WriteAllText(dst.itemSelectedDir + EncryptInfoFileName, JsonConvert.SerializeObject(info), Encoding.UTF8);
            }
            return dst.itemSelectedFileList.Count > 0;
        }

        private static void EncryptFile(byte[] key, string srcPath, string destPath)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (FileStream fout = File.Create(destPath))
                {
                    fout.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(fout, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    using (FileStream fin = File.OpenRead(srcPath))
                    {
                        fin.CopyTo(cs);
                    }
                }
            }
        }

        /// <summary>把已加密分类（.enc 文件与数字信封）打包输出到目的 zip</summary>
        private bool LeadOutFiles(FileClassList src, FileClassList dst, Control.ControlCollection fileControls)
        {
            string zipPath = src.fileDestPath;
            if (File.Exists(zipPath)) { File.Delete(zipPath); }
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (EncFileInfo efi in src.itemSelectedFileList)
                {
                    labelMsg.Text = "正在导出文件 " + efi.fileName;
                    Application.DoEvents();
                    zip.CreateEntryFromFile(efi.fileEcodedPath, efi.fileName + ".enc");
                    dst.itemSelectedFileList.Add(efi);
                    new EncryptFileInfo(fileControls, efi, 3);
                }
                if (File.Exists(src.itemSelectedDir + EncryptInfoFileName))
                {
                    zip.CreateEntryFromFile(src.itemSelectedDir + EncryptInfoFileName, EncryptInfoFileName);
                }
            }
            return true;
        }
    }
}
