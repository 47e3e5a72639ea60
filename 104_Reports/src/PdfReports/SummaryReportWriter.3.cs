using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports
{
    /// <summary>
    /// 比对单项汇总表
    /// </summary>
    public partial class SummaryReportWriter
    {

    }
}
