/*
 * Overrides the upload form's handlers to upload the encrypted tender file to the region's server,
 * open its upload history, and relabel the history button. Upload and history both take the file
 * path from txtJMFile and read section, dog number and file GUID from the file through
 * FileUploader.GetXmlFileInfo. The upload URL comes from the same local Access lookup the history
 * form uses. The progress bar is driven through TBContext and ended in finally.
 */
using System;
using TorveRex.UI.GenBiaoShu;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using Alvorio.Data;
using TorveRex.UI.DorneVik;

namespace TorveRex.UI.gartano.GenBiaoShu
{
    public class TBFileUpload : UI.GenBiaoShu.TBFileUpload
    {
        protected override void panUploadBS_Click(object sender, EventArgs e)
        {
            // This text in the unencrypted-file box marks that no bid has been generated yet.
            if (txtUnJMFile.Text == "标书未生成")
            {
                MsgBox.ShowWarning("标书还未生成，无法上传!");
                return;
            }
            string strUploadFileName = null;
            if (txtJMFile.Text != "")
                strUploadFileName = txtJMFile.Text;
            else
            {
                MsgBox.ShowInformation("文件路径不正确!");
                return;
            }
            try
            {

                // Because this return sits inside the try, cancelling still runs FireProcessEnd
                // even though no progress bar was started.
                ChooseArea ca = new ChooseArea();
                if (ca.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                string dqinfo = ca.DQInfo;
                DB dB = new DB(Connection.GetConnectionString_Access2007(Application.StartupPath + "\\BasicDB\\ZJOpenGC.accdb", "AlvorioBZBTB"),
                       ProviderType.Access);

                string strUpLoadUrl = dB.ExecuteToString("select TBFileUploadIP from DQBasicInfo where SoftWare = '" + (dqinfo ?? "").Replace("'", "''") + "'");

                if (string.IsNullOrEmpty(strUpLoadUrl))
                {
                    MsgBox.ShowInformation(dqinfo + "未配置上传地址！");
                    return;
                }
                // The file hash is computed before uploading and passed to UploadFile along with
                // the file info.
                string strFileMD5 = global::AlvoRioCA.HashFile(strUploadFileName);
                global::AlvoRioCA.ReadSerialNo(TBContext.BasicDB.Bid_KeyType);
                FileUploader fu = new FileUploader();


                // Progress events from the uploader are forwarded to this form's handler so the
                // bar started below advances.
                fu.DoProcess += new Bizlogic.global.TBContext.ProcessHandler(this.uploader_DoProcess);
                int size = 500;
                TBContext.FireInitProcessBar("上传投标文件", 0, 100, ProcessEventArgs.SowType.Step);
                FileUploader.UpFileInnerInfo fi = FileUploader.GetXmlFileInfo(strUploadFileName);

                string UploadMsg = fu.UploadFile(TBContext, fi, strUpLoadUrl, strFileMD5, size);
                // Success is judged by a substring match on the server's reply. Two known failure
                // texts are replaced with messages that add the section name and number read from
                // the file.
                if (UploadMsg.Contains("Success"))
                {
                    MsgBox.ShowInformation("上传成功!");
                }
                else
                {
                    if (UploadMsg.Contains("未找到对应的标段信息"))
                    {
                        UploadMsg = "\r\n" + "未找到对应的标段信息！" + "\r\n" + "\r\n" + "当前标段名称：" + fi.BiaoDuanName +
                            "\r\n" + "    标段编号：" + fi.BiaoDuanNo;
                    }
                    else if(UploadMsg.Contains("未找到对应的报名信息！"))
                    {
                        UploadMsg = "\r\n" + "未找到对应的报名信息！" + "\r\n" + "\r\n" + "当前标段名称：" + fi.BiaoDuanName +
                            "\r\n" + "    标段编号：" + fi.BiaoDuanNo;
                    }
                    else if (UploadMsg.Contains("Description"))
                    {
                        // 13 is the length of "<Description>". For
                        // "x<Description>bad</Description>", start is 1 and end is 17, so
                        // Substring(14, 3) yields "bad".
                        int start = UploadMsg.IndexOf("<Description>");
                        int end = UploadMsg.IndexOf("</Description>");
                        UploadMsg = UploadMsg.Substring(start + 13, end - start - 13);
                    }
                    MsgBox.ShowError("上传异常，服务器返回信息:" + UploadMsg);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or unreadable file, is logged, shown to the
                // user, and ends the handler.
                Golobal.Log.Error("上传投标文件失败", ex);
                MsgBox.ShowError("投标文件失败:" + ex.Message);
            }
            finally
            {
                TBContext.FireProcessEnd();
            }
        }

        protected override void panUploadHistroy_Click(object sender, EventArgs e)
        {
            string strUploadFileName = null;
            if (txtJMFile.Text != "")
                strUploadFileName = txtJMFile.Text;
            else
            {
                MsgBox.ShowInformation("文件路径不正确!");
                return;
            }

            FileUploader.UpFileInnerInfo fi = FileUploader.GetXmlFileInfo(strUploadFileName);
            // The history form needs the dog number and file GUID it sends to the service, plus
            // the context, all set before the dialog is shown.
            DorneVik.TBFileUpOperLst tbo = new DorneVik.TBFileUpOperLst();
            tbo.DogNum = fi.DogNum;
            tbo.UseZBFileGuid = fi.UseZBFileGuid;
            tbo.TBContext = TBContext;
            
            tbo.ShowDialog();

        }

        protected override void TBFileUpload_Load(object sender, EventArgs e)
        {
            base.TBFileUpload_Load(sender, e);
            // The base load runs first so its setup is done before the history button's caption is
            // replaced.
            this.epBtnUploadHistroy.Text = "操作记录查看";

        }
    }
}
