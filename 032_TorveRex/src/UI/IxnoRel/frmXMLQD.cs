/*
 * Converts the bill XML to PDF. Area "159" uses the base conversion. Every other area loads the
 * TELLANOCreate type from a separately loaded assembly. It sends that type's convertProcess event
 * to QDConvertProcess, copies the bill file for the latest ZBDYTimes round to a fixed temp name,
 * and passes both to QDContext.ConvertXML2PDF.
 */
using System;
using System.Linq;
using System.Reflection;
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxnoRel
{
    [TBUIAttribute("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {


        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {

            if (base.TBContext.QDContext.GetXSDCheckArea() == "159")
            {
                base.ConvertXML2PDF(XMLPath, OutPDF);
                return;
            }
            Type QPDFType = Assembly.LoadFile(base.TBContext.ProjectFileInfo.GetQDdllPath("ElvaLio", "Common")).GetType("ElvaLio.TELLANOCreate");
            object QPDF = Activator.CreateInstance(QPDFType);
            EventInfo ei = QPDFType.GetEvent("convertProcess");
            // GetMethod with no binding flags finds only public methods, so QDConvertProcess must
            // stay public for the event hookup to work.
            MethodInfo mi = this.GetType().GetMethod("QDConvertProcess");
            Delegate d = Delegate.CreateDelegate(ei.EventHandlerType, this, mi);
            ei.AddEventHandler(QPDF, d);

            TBContext.FireDoProcess("准备转PDF", (decimal)10, "");
            startPos = 20;
            Percent = 80;

            string QDPath = "";
            int maxtimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // The file-type 990 path is looked up for the highest round, so the newest version of
            // the file is the one converted.
            string arg = TBContext.ProjectFileInfo.GetFilePathByFileType("990", out QDPath, maxtimes);
            string path = @"" + TBContext.TemplateTmpPath + "投标清单.nyydbx";
            // An earlier copy at the same fixed name is deleted before copying.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
            System.IO.File.Copy(arg, path, true);
            //调用转换方法
            base.TBContext.QDContext.ConvertXML2PDF(QPDF, QPDFType, path, base.SMPDFFile, base.CoverPDFFile, OutPDF);
        }
    }
}
