/*
 * Merges the PDF files described by an XML string through the AxHWPostil control, then stamps a
 * watermark image using PDFOperate. MergePDFWidhQZ4DJ runs the merge first and reaches the
 * watermark step only if the merge succeeded. It returns "" on success and an error text
 * otherwise. The static merge method hosts the control on a temporary form and disposes of that
 * form on every path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxHWPOSTILLib;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using WELVILIA;

namespace TorveRex.UI.DQBiaoKai
{
    public class DJMergeFile
    {
        //带签章合并
        public String MergePDFWidhQZ4DJ(string destFile, string FileXMLInfo, Boolean IsNeedLink, bool IsNeedShowPageNum = false, string onTitle = "", string stJPGFilePath = "")
        {
            try
            {
                Log.Error("destFile：" + destFile);
                Log.Error("FileXMLInfo：" + FileXMLInfo);
                // A false result and a thrown exception both return the same merge error text, so
                // the watermark step runs only after a clean merge.
                if (!MergePdfFilesOverloadXML4DJ(destFile, FileXMLInfo))//合并pdf
                {
                    return "合并文档有问题!";
                }
            }
            catch (Exception)
            {
                return "合并文档有问题!";
            }
            return MergeWithWater(destFile, IsNeedLink, IsNeedShowPageNum, onTitle, stJPGFilePath);
        }

        //合并水印
        private static string MergeWithWater(string destFile, Boolean IsNeedLink, bool IsNeedShowPageNum, string onTitle, string stJPGFilePath)
        {
            // Without an existing image file, no watermark is applied and the merged PDF counts as
            // a success.
            if (!File.Exists(stJPGFilePath))
            {
                return "";
            }
            PDFOperate oPDFOperate = new PDFOperate();
            try
            {
                if (!oPDFOperate.MergeWithWater(destFile, IsNeedLink, IsNeedShowPageNum, onTitle, stJPGFilePath))//合并pdf
                {
                    Log.Error("合并pdf失败:" + oPDFOperate.ErrorMessage);
                    // The returned text names the document that failed, as reported by
                    // GetErrorFilePath.
                    return "PDF文件合并水印异常!有问题的文档名称：【" + oPDFOperate.GetErrorFilePath() + "】";
                }
            }
            catch (Exception ex)
            {
                Log.Error("合并水印失败",ex);
                return "PDF文件合并水印异常!有问题的文档名称：【" + oPDFOperate.GetErrorFilePath() + "】";
            }
            return "";
        }

        /// <summary>
        /// 根据配置的xml内容合并pdf文件
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="xmlstring"></param>
        public static Boolean MergePdfFilesOverloadXML4DJ(String outputPath, String xmlstring)
        {

            //其他方法包装组件
            Form frm = new Form();
            // The control needs a window to live in, so it is placed on a visible form far off
            // screen that is kept out of the taskbar.
            frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            frm.AutoSize = true;
            frm.Location = new System.Drawing.Point(-22000, -22000);
            frm.StartPosition = FormStartPosition.Manual;
            frm.ShowInTaskbar = false;
            frm.Visible = true;
            try
            {
                AxHWPostil axHWPostil1 = new AxHWPOSTILLib.AxHWPostil();
                frm.Controls.Add(axHWPostil1);
                axHWPostil1.Login("HWSEALDEMO**", 4, 65535, "DEMO", "");
                int Result = axHWPostil1.InsertXmlFilePage(0, xmlstring, "", "", "", 2);//sbk转文件操作
                // InsertXmlFilePage signals success with 0; any other code is logged, shown and
                // treated as failure.
                if (Result != 0)
                {
                    Log.Error("文件合并失败：" + Result);
                    MessageBox.Show("文件合并失败" + Result);
                    return false;
                }
                int Result1 = axHWPostil1.SaveTo(outputPath, "", 0);
                // SaveTo uses the opposite convention from the insert call: only 1 means success.
                if (Result1 != 1)
                {
                    MessageBox.Show("SaveTo方法返回值：" + Result1);
                    Log.Error("SaveTo方法返回值：" + Result1);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Log.Error("点聚方法合并失败：", ex);
                return false;
            }
            finally
            {
                // Disposing of the host form also disposes of the control added to it.
                frm.Dispose();
            }
        }
    }
}
