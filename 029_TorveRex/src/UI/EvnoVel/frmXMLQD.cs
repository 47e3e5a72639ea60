/*
 * Converts an XML file to PDF by loading a converter assembly at runtime and passing it to
 * TBContext.QDContext.ConvertXML2PDF. The converter's "convertProcess" event is hooked to this
 * form's QDConvertProcess method before conversion begins. Version "3.2" uses a fixed DLL path and
 * also passes an extra PDF.
 */
using NorvoBex;
using TalreNex.CtlDSkin;
using TorveRex.Bizlogic;
using TorveRex;
using ElroNo;
using ElroNo.QDManage;
using AlvorioWinLib.Common;
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.UI.EvnoVel
{
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        #region 文件转换：xml->pdf      
        #region 自定义XML文件格式输出PDF文件
        /// <summary>
        /// 自定义XML文件格式输出PDF文件
        /// </summary>
        /// <param name="XMLPath">XML文件路径</param>
        /// <param name="OutPDF">输出的PDF文件</param>
        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {         
            
            //获取转PDF工具的路径
            string QDConvertToolDllPath;

            if (TBContext.QDContext.GetQDVersion() == "3.2")
            {
                // The DLL path for version "3.2" is fixed, relative to the application's startup
                // folder.
                QDConvertToolDllPath = System.Windows.Forms.Application.StartupPath + "\\新疆水利\\ElvaLio.dll";
            }
            else
            {
                QDConvertToolDllPath = TBContext.ProjectFileInfo.GetQDdllPath("ElvaLio", "Common");
            }
            //反射调用PDF转pdf接口
            Type t1 = Assembly.LoadFile(QDConvertToolDllPath).GetType("ElvaLio.TELLANOCreate");
            object pdfCreate = Activator.CreateInstance(t1);
            EventInfo pp = t1.GetEvent("convertProcess");
            // GetMethod with only a name finds public methods, so QDConvertProcess must be public
            // or m is null and CreateDelegate throws.
            System.Reflection.MethodInfo m = this.GetType().GetMethod("QDConvertProcess");
            // The handler is bound to this instance; its signature must match the event's handler
            // type.
            Delegate d1 = System.Delegate.CreateDelegate(pp.EventHandlerType, this, m);
            pp.AddEventHandler(pdfCreate, d1);
            //进度提示
            TBContext.FireDoProcess("准备转PDF", 10, "", -1, false);

            startPos = 20;
            Percent = 80;

            if (TBContext.QDContext.GetQDVersion() == "3.2")
            {
                // Version "3.2" passes one extra PDF path, built by GetPDFFile for the current
                // FileCatalog.
                TBContext.QDContext.ConvertXML2PDF(pdfCreate, t1, XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF, new string[] { this.TBContext.ProjectFileInfo.GetPDFFile("工程量清单附表", this.FileCatalog, "888", true) });                
            }
            else
            {
                // Other versions pass null instead of an extra file list.
                TBContext.QDContext.ConvertXML2PDF(pdfCreate, t1, XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF, null);
            }

        }
        #endregion
        #endregion
    }
}
