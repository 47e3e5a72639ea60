/*
 * Customizes the bill import page in two cases. For projects whose IsCALMERIX info is "true", the
 * type 990 file is the source: ConvertQD unpacks it into a temp folder before the base conversion,
 * and ConvertXML2PDF converts it instead of the given XML. When the project holds an Excel bill
 * file of type 108, the PDF is built from a spreadsheet and merged with the optional cover and
 * description PDFs. SetDefaultView sizes the tabs and sets the tip texts and tooltips.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using ElroNo.QDManage;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.UI.CYLETOR
{
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        protected override void ConvertQD()
        {
            // For projects flagged IsCALMERIX, the bid and bill files come compressed, so the bill is
            // unpacked before the base conversion runs.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("IsCALMERIX") == "true")
            {
                //招标文件，清单文件等都被压缩
                string ZBFile;
                string path = TBContext.ProjectFileInfo.GetFilePathByFileType("990", out ZBFile);
                string tmpFilePath = TBContext.TemplatePath + "\\tmp\\解密清单";
                // The unpack folder is cleared first so files from an earlier bill do not remain
                // beside the new ones. If no type 990 path is found, the folder is only removed.
                if (Directory.Exists(tmpFilePath))
                    Directory.Delete(tmpFilePath, true);

                if (!string.IsNullOrEmpty(path))
                {
                    var zip = new ZipFile();
                    zip.UnZipFile(path, tmpFilePath, "");
                }
            }
            base.ConvertQD();
        }


        /// <summary>
        /// 根据格式转换PDF
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="OutPDF"></param>
        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            // The converter type is loaded by reflection from the path GetQDdllPath returns. This
            // page's public QDConvertProcess method, looked up by name on the runtime type, is
            // attached to the converter's convertProcess event. If GetMethod finds no such public
            // method, CreateDelegate throws.
            Assembly a = Assembly.LoadFile(TBContext.ProjectFileInfo.GetQDdllPath("ElvaLio", "Common"));

            Type t = a.GetType("ElvaLio.TELLANOCreate");
            object o = Activator.CreateInstance(t);
            EventInfo eventInfo = t.GetEvent("convertProcess");
            MethodInfo mi = GetType().GetMethod("QDConvertProcess");
            Delegate de = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, mi);
            eventInfo.AddEventHandler(o, de);


            TBContext.FireDoProcess("准备转PDF", 10);
            startPos = 20;
            Percent = 80;
            if (TBContext.ProjectFileInfo.ContainsFile("Excel清单工程", FileCatalog, "108"))
            {
                string dir = Application.StartupPath + "\\Temp", excelPath = Application.StartupPath + "\\Excel文件";
                // The PDF name combines the open node name with a new GUID, so repeated
                // conversions do not collide in the temp folder.
                string file = dir + "\\Excel文件.xls", pdfPath = TBContext.TemplateTmpPath + this.OpenNodeName + "_" + System.Guid.NewGuid().ToString() + ".pdf";
                if (!File.Exists(file))
                {
                    MsgBox.ShowError("清单生成失败！");
                }
                var errInfo = new ZtbFileExternalProxy().ConvertFile2PDF(file, pdfPath, true, true, false, true, "W001", 6000, false, true);
                if (!string.IsNullOrEmpty(errInfo))
                    MsgBox.ShowError(errInfo);


                // Both spreadsheet folders under the application start path are removed after
                // conversion, whether or not it reported an error.
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                if (Directory.Exists(excelPath))
                    Directory.Delete(excelPath, true);

                // Merge entries are numbered from 0, and only PDFs that are present get an id. For
                // example, with a description file but no cover, the description is id 0 and the
                // bill is id 1. Each path passes through ReplaceZhunYiFileName before it is placed
                // in the XML text.
                int fid = 0;
                string aaa = "<files>";
                if (!string.IsNullOrEmpty(this.CoverPDFFile))
                {
                    aaa += "<file id='" + fid.ToString() + "' bname='清单封面扫描文件'>" + ComFunction.ReplaceZhunYiFileName(this.CoverPDFFile) + "</file>";
                    fid++;
                }
                if (!string.IsNullOrEmpty(this.SMPDFFile))
                {
                    aaa += "<file id='" + fid.ToString() + "' bname='总说明文件'>" + ComFunction.ReplaceZhunYiFileName(this.SMPDFFile) + "</file>";
                    fid++;
                }

                aaa += "<file id='" + fid.ToString() + "' bname='工程量清单'>" + ComFunction.ReplaceZhunYiFileName(pdfPath) + "</file>";
                aaa += "</files>";
                // A non-empty result from MergePDF is an error text. It is shown in the GZ012 tip
                // dialog with a solution title, and progress is set to 100 before returning.
                string info = MergePdfFiles.MergePDF(OutPDF, aaa);
                if (!string.IsNullOrEmpty(info))
                {
                    Dictionary<string, string> FilterInfo = new Dictionary<string, string>();
                    FilterInfo.Add("Message", info);
                    FilterInfo.Add("_solutionTitle", "解决方法：");
                    new MsgTips("GZ012", FilterInfo).ShowDialog();
                    TBContext.FireDoProcess("", 100);
                    return;
                }
            }
            else
            {
                // For IsCALMERIX projects, the XML path passed in is replaced by the type 990 file
                // path.
                if(TBContext.ProjectFileInfo.GetProjectInforEx("IsCALMERIX") == "true")
                {
                    string ZBFile;
                    string path = TBContext.ProjectFileInfo.GetFilePathByFileType("990", out ZBFile);
                    TBContext.QDContext.ConvertXML2PDF(o,
                        t, path, this.SMPDFFile, this.CoverPDFFile, OutPDF);
                }
                else
                    TBContext.QDContext.ConvertXML2PDF(o, t, XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF);
            }
        }


        #region 设置默认界面
        /// <summary>
        /// 设置默认界面
        /// </summary>
        public override void SetDefaultView()
        {
            tabPageQD.Width = tabControlImportQD.Width;
            tipQD.Text = this.TBContext.QDContext.GetQDTips();
            // The two import tab controls are registered with SetControl only for phased
            // multi-bill projects whose economic file filter is "gxtb" in any letter case. The key
            // passed is the class name read from the current stack frame's method.
            if (this.TBContext.MQDType.Equals(TorveRex.Bizlogic.@global.TBContext.MultiQDType.Phase) && this.TBContext.QDContext.GetEconTBFileFilter(this.TBContext.BasicDB.EconTBFileFilter, "").ToLower().Equals("gxtb"))
            {
                
                this.TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, tabBarImportQD);
                this.TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, tabControlImportQD);
            }
            // Each tooltip holds its label's text after CutToolTip. tipQD was set just above, so
            // its tooltip follows the current bill tips.
            dSkinToolTip.SetToolTip(tipCover, ComFunction.CutToolTip(tipCover.Text));
            dSkinToolTip.SetToolTip(tipInstrucion, ComFunction.CutToolTip(tipInstrucion.Text));
            dSkinToolTip.SetToolTip(tipQD, ComFunction.CutToolTip(tipQD.Text));
        }
        #endregion
    }
}
