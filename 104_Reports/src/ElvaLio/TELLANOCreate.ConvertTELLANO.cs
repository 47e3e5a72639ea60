// The bill converter the TorveRex bill forms load from <Area>\清单\ElvaLio.dll
// (frmXMLQD.ConvertXML2PDF of 019/020/022/029/030/031/050, 021's frmHWQDNew, 056's PdfConverter),
// written from its callers and the ElvaLio drivers (SLQDPDFCreate) and bill writers (ElvaLio.BillReports) beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Alvorio.ZTB.Core;

namespace ElvaLio
{
    /// <summary>The progress the converter reports: the step being written and its percent (the forms' QDConvertProcess).</summary>
    public delegate void ConvertProcessHandler(string msg, int value);

    public partial class TELLANOCreate
    {
        /// <summary>Raised for each step of ConvertTELLANO (the drivers' ShowLbl).</summary>
        public event ConvertProcessHandler convertProcess;

        public TELLANOCreate()
        {
            Progress += (percent, message, detail) =>
            {
                if (convertProcess != null)
                    convertProcess(string.IsNullOrEmpty(detail) ? message : message + "/" + detail, percent);
            };
        }

        /// <summary>
        /// Writes the bill XML (root JingJiBiao, Dxgcxx holding the Dwgcxx unit works) into OutPDF:
        /// the cover PDF and the instructions PDF when given, then one chapter per unit work
        /// (bookmark "Dwgcbh[Dwgcmc]") with the bill tables of ElvaLio.BillReports.
        /// </summary>
        public void ConvertTELLANO(string FileType, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF,
            string XMType, string BiaoDuanType, string AreaName)
        {
            GlobalCache globalCache = new GlobalCache();
            globalCache.strXml = XMLPath;
            globalCache.strPath = OutPDF;
            globalCache.DQInfo = AreaName ?? "";
            try
            {
                globalCache.InitXML(globalCache.strXml);
            }
            catch (Exception ex)
            {
                throw new Exception("清单文件无法读取:" + ex.Message, ex);
            }
            // The unit works are taken before doc_temp is given each unit's XML in turn.
            List<XmlElement> dwgcList = new List<XmlElement>();
            foreach (XmlNode node in globalCache.ReadNodes("/JingJiBiao/Dxgcxx/Dwgcxx"))
                dwgcList.Add((XmlElement)node);

            PDFGenerate pdfGenerate = new PDFGenerate();
            FileStream fs = null;
            try
            {
                pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                if (pdfGenerate.Pdfwriter == null)
                    throw new Exception("创建PDF出错");
                pdfGenerate.OpenPdf();

                ShowLbl(0, "工程量清单封面", "");
                pdfGenerate.InsertPDF(CoverPDFFile, "封面");
                ShowLbl(0, "工程量清单总说明文件", "");
                pdfGenerate.InsertPDF(SMPDFFile, "工程量清单总说明");

                for (int i = 0; i < dwgcList.Count; i++)
                {
                    XmlElement xmlDwgc = dwgcList[i];
                    globalCache.strDXGCMC = ((XmlElement)xmlDwgc.ParentNode).GetAttribute("Dxgcmc");
                    globalCache.strDwgcBH = xmlDwgc.GetAttribute("Dwgcbh");
                    globalCache.strDwgcMC = xmlDwgc.GetAttribute("Dwgcmc");
                    // The bill writers read the unit work from doc_temp, with Dwgcxx as its root.
                    globalCache.doc_temp = new XmlDocument();
                    globalCache.doc_temp.LoadXml(xmlDwgc.OuterXml);
                    globalCache.chap = pdfGenerate.CreateChapter(globalCache.strDwgcBH);
                    globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]";

                    int start = i * 100 / dwgcList.Count;
                    int step = 100 / dwgcList.Count;
                    ShowLbl(start, globalCache.strDwgcMC, "工程量清单表");
                    BillReports.BillOfQuantitiesWriter.WriteFbfx(pdfGenerate, globalCache);
                    ShowLbl(start + step * 1 / 12, globalCache.strDwgcMC, "计日工劳务单价表");
                    BillReports.tJRGLW_New.WriteJrglw(pdfGenerate, globalCache);
                    ShowLbl(start + step * 2 / 12, globalCache.strDwgcMC, "计日工材料单价表");
                    BillReports.tJRGCL_New.WriteJrgcl(pdfGenerate, globalCache);
                    ShowLbl(start + step * 3 / 12, globalCache.strDwgcMC, "计日工施工机械单价表");
                    BillReports.DayworkMachineryWriter.WriteJrgjx(pdfGenerate, globalCache);
                    ShowLbl(start + step * 4 / 12, globalCache.strDwgcMC, "计日工汇总表");
                    BillReports.tJRG_New.WriteJrg(pdfGenerate, globalCache);
                    ShowLbl(start + step * 5 / 12, globalCache.strDwgcMC, "材料暂估价表");
                    BillReports.tCLZG_New.WriteClzg(pdfGenerate, globalCache);
                    ShowLbl(start + step * 6 / 12, globalCache.strDwgcMC, "工程设备暂估价表");
                    BillReports.EquipmentEstimateWriter.WriteGcsb(pdfGenerate, globalCache);
                    ShowLbl(start + step * 7 / 12, globalCache.strDwgcMC, "专业工程暂估价表");
                    BillReports.ProvisionalSumWriter.WriteProvisionalSum(pdfGenerate, globalCache);
                    ShowLbl(start + step * 8 / 12, globalCache.strDwgcMC, "投标报价汇总表");
                    BillReports.BidSummarySheet.WriteDWGC(pdfGenerate, globalCache);
                    ShowLbl(start + step * 9 / 12, globalCache.strDwgcMC, "工程量清单单价分析表");
                    BillReports.UnitPriceAnalysisWriter.WriteGclqd(pdfGenerate, globalCache);
                    ShowLbl(start + step * 10 / 12, globalCache.strDwgcMC, "人材机单价及数量汇总表");
                    BillReports.ResourceSummaryWriter.WriteRcjhz(pdfGenerate, globalCache);
                    ShowLbl(start + step * 11 / 12, globalCache.strDwgcMC, "需评审的材料表");
                    BillReports.tXPSCL_New.WriteXpscl(pdfGenerate, globalCache);

                    ShowLbl(start + step, globalCache.strDwgcMC, "完成单位工程章节");
                    pdfGenerate.AddInChapter(globalCache.chap, true);
                    pdfGenerate.NewPage();
                }
                ShowLbl(100, "全部完成", "");
            }
            finally
            {
                pdfGenerate.ClosePdf();
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
