// Hidden strings: the files call string-table/decoder classes that are not in the repo (an
// obfuscator's string tables). Nothing is decoded: each missing class
// is stood in for by one small class whose methods return the key as text (id.ToString()).
// Generated from the calls in this part's files; the classes sit where C# looks the names up.
using System;

namespace AFJGgoDSjSS5XMVhe4
{
    public static partial class StringTable
    {
        public static string SHhuG63R74(int id) { return id.ToString(); }
    }
}

namespace AjSVKk2ec8Vl9ejkoZ
{
    public static partial class oxtHPQwk5iTI5aayrL
    {
        public static string gC6sO3SXd3(int id) { return id.ToString(); }
    }
}

namespace AmountListReport
{
    public static partial class StringDecoder
    {
        public static string FUMdj5m6pW(int id) { return id.ToString(); }
    }
}

namespace App.Cover
{
    public static partial class StringTable
    {
        public static string WeKvfEoA11(int id) { return id.ToString(); }
    }
}

namespace App.Pdf
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string WeKvfEoA11(int id) { return id.ToString(); }
    }
}

namespace App.Pdf.Sections
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace App.Reporting
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace App.Reporting.Budget
{
    public static partial class StringResources
    {
        public static string qt(int id) { return id.ToString(); }
    }
}

namespace App.Reporting.Cover
{
    public static partial class StringResources
    {
        public static string qt(int id) { return id.ToString(); }
    }
}

namespace App.Reporting.Lists
{
    public static partial class StringResources
    {
        public static string qt(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Cover
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Detail
{
    public static partial class StringTable
    {
        public static string kuuppCnvBT(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Drawings
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Items
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Legacy
{
    public static partial class StringTable
    {
        public static string SHhuG63R74(int id) { return id.ToString(); }
    }
}

namespace App.Reports.Specifications
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace App.Reports2
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string SHhuG63R74(int id) { return id.ToString(); }
        public static string kuuppCnvBT(int id) { return id.ToString(); }
    }
}

namespace App.Reports3
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace Atg73LSstFf90dtekU
{
    public static partial class zuH53X0iDnm7AxRmH8
    {
        public static string k9uSXJ7ea3(int id) { return id.ToString(); }
    }
}

namespace AttachmentReports
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace BD
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace CSNe9RtEcFCCU8vDMr
{
    public static partial class R76E2Saomx2cnHjScT
    {
        public static string hSU5Mjlr7V(int id) { return id.ToString(); }
    }
}

namespace CYNONEX.BD
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace ContactReports
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace ContractReports
{
    public static partial class StringResources
    {
        public static string YhnPRHOpU(int id) { return id.ToString(); }
    }
}

namespace CostPdfReports
{
    public static partial class ResourceStrings
    {
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
}

namespace CostReports
{
    public static partial class Strings
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace DataExport
{
    public static partial class StringLookup
    {
        public static string FOgKiVi1Ef(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace DataSetXml
{
    public static partial class StringDecoder
    {
        public static string dAQdNKeaQb(int id) { return id.ToString(); }
    }
}

namespace DataTableSummaryReport
{
    public static partial class StringDecoder
    {
        public static string FUMdj5m6pW(int id) { return id.ToString(); }
    }
}

namespace DetailReports
{
    public static partial class StringTable
    {
        public static string kuGd29aLjO(int id) { return id.ToString(); }
    }
}

namespace DetailReportsVariant
{
    public static partial class StringTable
    {
        public static string kuGd29aLjO(int id) { return id.ToString(); }
    }
}

namespace DetailedListReport
{
    public static partial class StringDecoder
    {
        public static string FUMdj5m6pW(int id) { return id.ToString(); }
    }
}

namespace DocumentCovers
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string qaGh0bsgZP(int id) { return id.ToString(); }
    }
}

namespace DrawingDetailReports
{
    public static partial class StringResources
    {
        public static string vEUNq35YOe(int id) { return id.ToString(); }
    }
}

namespace DrawingIndexReports
{
    public static partial class Lookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace DrawingPdfReports
{
    public static partial class ResourceStrings
    {
        public static string NLSwjrOs9f(int id) { return id.ToString(); }
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
    public static partial class StringResources
    {
        public static string vEUNq35YOe(int id) { return id.ToString(); }
    }
}

namespace DwgcReports
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace H1344CvQoskluUm9Ik
{
    public static partial class fefIMy6CSAZ6Xmeo0Y
    {
        public static string G9uKGKyk5M(int id) { return id.ToString(); }
    }
}

namespace ItemListReports
{
    public static partial class StringTable
    {
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
    }
}

namespace ItemReports
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class Strings
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace KSqfFFAjQ45dwSc6gi
{
    public static partial class tsi7L5fcwcFwckPbfQ
    {
        public static string Qi8Skkj0S6(int id) { return id.ToString(); }
    }
}

namespace ListReports
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace Localization
{
    public static partial class StringResolver
    {
        public static string lFeGTvJw0g(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string sf2fZFPPWm(int id) { return id.ToString(); }
    }
}

namespace LocalizedStrings
{
    public static partial class StringLookup
    {
        public static string l29Qe7kagr(int id) { return id.ToString(); }
    }
    public static partial class StringResources
    {
        public static string Au8lmyQsc3(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace MaterialPdfReports
{
    public static partial class ResourceStrings
    {
        public static string NLSwjrOs9f(int id) { return id.ToString(); }
    }
}

namespace PWfrs6IpSXVQU2UNcP
{
    public static partial class StringTable
    {
        public static string KAHCzvChHm(int id) { return id.ToString(); }
    }
}

namespace PagedPdfReports
{
    public static partial class ResourceStrings
    {
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
}

namespace PdfCoverReport
{
    public static partial class StringLookup
    {
        public static string hJNbpYYiVI(int id) { return id.ToString(); }
    }
}

namespace PdfCoverReports
{
    public static partial class ResourceStrings
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfCovers
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfDetailReports
{
    public static partial class ResourceStrings
    {
        public static string Get(int id) { return id.ToString(); }
    }
    public static partial class StringLookup
    {
        public static string IoDjrGEu6B(int id) { return id.ToString(); }
        public static string jij5T50caT(int id) { return id.ToString(); }
    }
}

namespace PdfExport
{
    public static partial class StringLookup
    {
        public static string hJNbpYYiVI(int id) { return id.ToString(); }
    }
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfItemReports
{
    public static partial class ResourceStrings
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfPageImports
{
    public static partial class StringTable
    {
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
    }
}

namespace PdfReport2
{
    public static partial class StringTable
    {
        public static string kuuppCnvBT(int id) { return id.ToString(); }
    }
}

namespace PdfReportExport
{
    public static partial class Csxm1_Old
    {
        public static string WriteCsxm1(int id) { return id.ToString(); }
    }
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReportSections
{
    public static partial class StringLookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReporting
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports
{
    public static partial class ResourceStrings
    {
        public static string atOQjGOh7K(int id) { return id.ToString(); }
        public static partial class StringLookup
        {
            public static string GetString(int id) { return id.ToString(); }
        }
        public static partial class StringResources
        {
            public static string r01QCFZLIL(int id) { return id.ToString(); }
        }
    }
    public static partial class StringDecoder
    {
        public static string dAQdNKeaQb(int id) { return id.ToString(); }
    }
    public static partial class StringLookup
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string jij5T50caT(int id) { return id.ToString(); }
        public static partial class StringTable
        {
            public static string HyV5tqOUGb(int id) { return id.ToString(); }
        }
    }
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
        public static partial class StringLookup
        {
            public static string FgcKMb7oDK(int id) { return id.ToString(); }
        }
        public static partial class StringTable
        {
            public static string Get(int id) { return id.ToString(); }
            public static string GetString(int id) { return id.ToString(); }
            public static string VG969pDU4y(int id) { return id.ToString(); }
        }
        public static partial class Strings
        {
            public static string Get(int id) { return id.ToString(); }
        }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string IRcjtmPgeL(int id) { return id.ToString(); }
        public static string VG969pDU4y(int id) { return id.ToString(); }
        public static string WeKvfEoA11(int id) { return id.ToString(); }
        public static string sf2fZFPPWm(int id) { return id.ToString(); }
    }
    public static partial class TextLookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Detail
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Details
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Estimate
{
    public static partial class StringTable
    {
        public static string lNYx6hcx92(int id) { return id.ToString(); }
    }
}

namespace PdfReports.FullCover
{
    public static partial class StringLookup
    {
        public static string ESotbqFZko(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Invoice
{
    public static partial class StringTable
    {
        public static string lNYx6hcx92(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Schedule
{
    public static partial class StringTable
    {
        public static string lNYx6hcx92(int id) { return id.ToString(); }
    }
}

namespace PdfReports.Summary
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfReports1
{
    public static partial class TextLookup
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfReports2
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string VG969pDU4y(int id) { return id.ToString(); }
    }
    public static partial class TextLookup
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfReports3
{
    public static partial class StringLookup
    {
        public static string FgcKMb7oDK(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
        public static string h7PEFl2pO6(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports4
{
    public static partial class StringLookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports5
{
    public static partial class StringLookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports7
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace PdfReports8
{
    public static partial class StringTable
    {
        public static string SHhuG63R74(int id) { return id.ToString(); }
    }
}

namespace PdfSectionReport
{
    public static partial class StringLookup
    {
        public static string hJNbpYYiVI(int id) { return id.ToString(); }
    }
}

namespace PdfSections
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace PdfSummaryReports
{
    public static partial class StringLookup
    {
        public static string IoDjrGEu6B(int id) { return id.ToString(); }
    }
}

namespace PdfToolkit
{
    public static partial class StringTable
    {
        public static string NmD1veGBgr(int id) { return id.ToString(); }
    }
}

namespace PdfXmlExport
{
    public static partial class StringLookup
    {
        public static string tp(int id) { return id.ToString(); }
    }
}

namespace RGY7IgprAnAAt1dmsm
{
    public static partial class F8tKgDGs9fo1clotg1
    {
        public static string MBbSNvWipX(int id) { return id.ToString(); }
    }
}

namespace RIOw1U9PXgD7CBW3If
{
    public static partial class fLZPxwMUWlScoD1jm0
    {
        public static string N5osseaZcA(int id) { return id.ToString(); }
    }
}

namespace ReportExport
{
    public static partial class ResourceStrings
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace ReportGeneration.AltCoverPages
{
    public static partial class StringResources
    {
        public static string KbVRRKVRGU(int id) { return id.ToString(); }
    }
}

namespace ReportGeneration.CoverPages
{
    public static partial class StringResources
    {
        public static string KbVRRKVRGU(int id) { return id.ToString(); }
    }
}

namespace ReportGeneration.Sections
{
    public static partial class StringResources
    {
        public static string KbVRRKVRGU(int id) { return id.ToString(); }
    }
}

namespace ReportStrings
{
    public static partial class StringLookup
    {
        public static string Get(int id) { return id.ToString(); }
        public static string jij5T50caT(int id) { return id.ToString(); }
    }
}

namespace ReportTables
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace Reporting.Cost
{
    public static partial class StringLookup
    {
        public static string y1AWaIxq5B(int id) { return id.ToString(); }
    }
}

namespace Reporting.Pdf
{
    public static partial class StringLookup
    {
        public static string FgcKMb7oDK(int id) { return id.ToString(); }
    }
}

namespace Reports
{
    public static partial class ResourceStrings
    {
        public static string GetString(int id) { return id.ToString(); }
        public static partial class StringLookup
        {
            public static string Get(int id) { return id.ToString(); }
            public static string GetString(int id) { return id.ToString(); }
        }
        public static partial class StringResources
        {
            public static string KbVRRKVRGU(int id) { return id.ToString(); }
        }
        public static partial class StringTable
        {
            public static string Get(int id) { return id.ToString(); }
            public static string GetString(int id) { return id.ToString(); }
            public static string WeKvfEoA11(int id) { return id.ToString(); }
        }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string vPiPZgPySc(int id) { return id.ToString(); }
    }
}

namespace Reports.DetailPages
{
    public static partial class ResourceStrings
    {
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
}

namespace Reports.Front
{
    public static partial class StringTable
    {
        public static string VG969pDU4y(int id) { return id.ToString(); }
    }
}

namespace Reports.Gclqd
{
    public static partial class StringTable
    {
        public static string WeKvfEoA11(int id) { return id.ToString(); }
    }
}

namespace Reports.ListPages
{
    public static partial class ResourceStrings
    {
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
}

namespace Reports.Pdf
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
        public static partial class StringTable
        {
            public static string Get(int id) { return id.ToString(); }
            public static string GetString(int id) { return id.ToString(); }
            public static string SHhuG63R74(int id) { return id.ToString(); }
        }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string SHhuG63R74(int id) { return id.ToString(); }
        public static string VG969pDU4y(int id) { return id.ToString(); }
        public static string kq4RYwmW3S(int id) { return id.ToString(); }
    }
}

namespace Reports.Pdf.Builders
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace Reports.Pdf.Statements
{
    public static partial class StringTable
    {
        public static string SHhuG63R74(int id) { return id.ToString(); }
    }
}

namespace Reports.Pdf3
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string kq4RYwmW3S(int id) { return id.ToString(); }
    }
}

namespace Reports.Primary
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace Reports.SummaryPages
{
    public static partial class ResourceStrings
    {
        public static string bclAlprsGL(int id) { return id.ToString(); }
    }
}

namespace Reports.Tables
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string tmIZkF6J2S(int id) { return id.ToString(); }
    }
}

namespace Reports2
{
    public static partial class StringTable
    {
        public static string sf2fZFPPWm(int id) { return id.ToString(); }
    }
}

namespace ResourceHolder
{
    public static partial class Labels
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace ResourceLookup
{
    public static partial class StringTable
    {
        public static string GetString(int id) { return id.ToString(); }
        public static string WyRKhNCE0F(int id) { return id.ToString(); }
    }
}

namespace ResourceStrings
{
    public static partial class ResourceStrings
    {
        public static string GetString(int id) { return id.ToString(); }
        public static string TYGnRBcGDu(int id) { return id.ToString(); }
        public static string wVeFaLuSon(int id) { return id.ToString(); }
    }
    public static partial class StringDecoder
    {
        public static string se(int id) { return id.ToString(); }
    }
    public static partial class StringLookup
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string h7PEFl2pO6(int id) { return id.ToString(); }
        public static string y1AWaIxq5B(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string WeKvfEoA11(int id) { return id.ToString(); }
    }
    public static partial class Strings
    {
        public static string A18bB7gd1Y(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace Resources
{
    public static partial class Messages
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class ResourceStrings
    {
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class StringDecoder
    {
        public static string Decode(int id) { return id.ToString(); }
        public static string dAQdNKeaQb(int id) { return id.ToString(); }
    }
    public static partial class StringLookup
    {
        public static string FOgKiVi1Ef(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string l7wh8CtXAA(int id) { return id.ToString(); }
        public static string tp(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string LkOQZj1Y2e(int id) { return id.ToString(); }
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
        public static string hkmrKMsFhw(int id) { return id.ToString(); }
        public static string kuuppCnvBT(int id) { return id.ToString(); }
        public static string qaGh0bsgZP(int id) { return id.ToString(); }
    }
}

namespace RevisionTableReports
{
    public static partial class Lookup
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace S3w9XpCOq8pWWOEuFU
{
    public static partial class g63amAetA5ZpOIorTX
    {
        public static string HpXSGlHKqy(int id) { return id.ToString(); }
        public static string pIBSQufQ7m(int id) { return id.ToString(); }
    }
}

namespace San2jqrSHLhG0DH5YI
{
    public static partial class pZvWFg9OZt9et9yOIw
    {
        public static string zSwbnENB4y(int id) { return id.ToString(); }
    }
}

namespace SpendingReports
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace StatusReports
{
    public static partial class StringTable
    {
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
    }
}

namespace StringDecoder
{
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace StringLookup
{
    public static partial class StringResources
    {
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string HyV5tqOUGb(int id) { return id.ToString(); }
        public static string kq4RYwmW3S(int id) { return id.ToString(); }
    }
}

namespace StringResources
{
    public static partial class StringResources
    {
        public static string Get(int id) { return id.ToString(); }
    }
    public static partial class Lookup
    {
        public static string Get(int id) { return id.ToString(); }
        public static string JkRcU10aKX(int id) { return id.ToString(); }
    }
    public static partial class Messages
    {
        public static string dJr3KsUfYu(int id) { return id.ToString(); }
    }
    public static partial class StringLookup
    {
        public static string FgcKMb7oDK(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class StringResources
    {
        public static string D04C0AQjnG(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string eHuhZ2K3oY(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string SHhuG63R74(int id) { return id.ToString(); }
        public static string VG969pDU4y(int id) { return id.ToString(); }
        public static string kq4RYwmW3S(int id) { return id.ToString(); }
        public static string tmIZkF6J2S(int id) { return id.ToString(); }
    }
    public static partial class Strings
    {
        public static string Get(int id) { return id.ToString(); }
        public static string Lg8cQyxD2W(int id) { return id.ToString(); }
    }
}

namespace StringTable
{
    public static partial class ResourceStrings
    {
        public static string GetString(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
        public static string oq6ct22bHI(int id) { return id.ToString(); }
        public static string vPiPZgPySc(int id) { return id.ToString(); }
    }
}

namespace SummaryPdfReports
{
    public static partial class StringTable
    {
        public static string IRcjtmPgeL(int id) { return id.ToString(); }
    }
}

namespace SummaryReports
{
    public static partial class StringTable
    {
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
        public static string kuGd29aLjO(int id) { return id.ToString(); }
    }
}

namespace TB
{
    public static partial class StringLookup
    {
        public static string jij5T50caT(int id) { return id.ToString(); }
    }
    public static partial class StringTable
    {
        public static string Get(int id) { return id.ToString(); }
    }
}

namespace TSDT3pccupUkXKrCJt
{
    public static partial class k3IMC1asPPGTdSeGiH
    {
        public static string PKly9FxoGv(int id) { return id.ToString(); }
    }
}

namespace TextResources
{
    public static partial class StringTable
    {
        public static string FdcRghE1Rx(int id) { return id.ToString(); }
        public static string Get(int id) { return id.ToString(); }
        public static string GetString(int id) { return id.ToString(); }
    }
}

namespace VY7ysmB8jiQ8S7NbJbD
{
    public static partial class ResourceStrings
    {
        public static string gyJssuxGE0(int id) { return id.ToString(); }
    }
}

namespace XbG32EiMcxGqXQJvtF
{
    public static partial class wbi5Ei7haZGcC6c6wV
    {
        public static string CekSaq3bgV(int id) { return id.ToString(); }
    }
}

namespace XmlPdfReports
{
    public static partial class StringTable
    {
        public static string IRcjtmPgeL(int id) { return id.ToString(); }
    }
}

namespace XmlTreeReport
{
    public static partial class StringDecoder
    {
        public static string FUMdj5m6pW(int id) { return id.ToString(); }
    }
}

namespace YdlFTvrQRXTPgVp7mQ
{
    public static partial class LocalizedStrings
    {
        public static string QFQ90v4AQN(int id) { return id.ToString(); }
    }
}

namespace YqZr5bbtHns3PN3hgT
{
    public static partial class WomLPxj5vubw9lcimN
    {
        public static string AMqSJCuV61(int id) { return id.ToString(); }
    }
}

namespace gYvxVXCNRs1y4xPUeH
{
    public static partial class LocalizedText
    {
        public static string MuV2yQci95(int id) { return id.ToString(); }
    }
}

namespace ggSmX2YBw07JOnmbQ5
{
    public static partial class pKKrn5xA5fJrgAKcRF
    {
        public static string c4T5vdBcRb(int id) { return id.ToString(); }
    }
}

namespace hCCAl4EmQX2NHwcnPk2
{
    public static partial class StringTable
    {
        public static string SgZPiWSWP9(int id) { return id.ToString(); }
    }
}

namespace iLFMmfi0UxcYwuXKuZ
{
    public static partial class jGek4rMtXKHLWdBpw6
    {
        public static string oyvIEfxYbH(int id) { return id.ToString(); }
    }
}

namespace lAlZli4h7Q6Mgh8mBw5
{
    public static partial class O3yrGv4MGWwoDb7AxLZ
    {
        public static string RpN4RXRsH(int id) { return id.ToString(); }
    }
}

namespace n69lO154FtApGgsIU2
{
    public static partial class olT68eDcdKCIqLKSeR
    {
        public static string havSOw7FTf(int id) { return id.ToString(); }
    }
}

namespace oUf6VPvbXx6huwHK5V
{
    public static partial class LocalizedStrings
    {
        public static string QFQ90v4AQN(int id) { return id.ToString(); }
    }
}

namespace ouMePpBDtLMQm2bTFp
{
    public static partial class StringLookup
    {
        public static string ESotbqFZko(int id) { return id.ToString(); }
    }
}

namespace tHsu0XnwW4yNLZhnPQ
{
    public static partial class QqEepTc2hIj0QYI5gr
    {
        public static string WCSSsffWxS(int id) { return id.ToString(); }
    }
}

namespace u1VaG7yQNYwaprws4j
{
    public static partial class M0sAOQUpI6c7qshnXA
    {
        public static string RgXaAeykyd(int id) { return id.ToString(); }
    }
}

namespace vOJMcdGuGU4DVQD0Khs
{
    public static partial class ReportText
    {
        public static string qfWfGIQUWb(int id) { return id.ToString(); }
    }
}

namespace x6vLebF6gmqn7A0vai
{
    public static partial class LocalizedStrings
    {
        public static string QFQ90v4AQN(int id) { return id.ToString(); }
    }
}

namespace xNv7UoIE11EF52R4uE
{
    public static partial class w6e0jiKEAkIbsDenxZ
    {
        public static string PTySFmjA1s(int id) { return id.ToString(); }
    }
}

namespace yJkgC6B9QjDtJSgPUi
{
    public static partial class GLyqcAfee0GHyfodH5
    {
        public static string cCwwGXpaZq(int id) { return id.ToString(); }
    }
}

namespace z3ZPTI8i06ludyn5aC
{
    public static partial class StringResolver
    {
        public static string RWZl32Mm4l(int id) { return id.ToString(); }
    }
}

// Namespaces the files import (using lines) that hold nothing the files use.
namespace Alvorio.Core.WebControls.Enums { }
namespace Alvorio.Exception { }
namespace Alvorio.Framework { }
namespace Alvorio.PingBiao.AlvorioWebBuilderDB2WS { }
namespace Alvorio.PingBiao.Core { }
namespace Alvorio.PingBiao.DbManager { }
namespace Alvorio.PingBiao.QingBiao.BLL { }
namespace Alvorio.PingBiao.QingBiao.Class { }
namespace Alvorio.PingBiao.QingBiao.Common { }
namespace Alvorio.PingBiao.QingBiao.CommonFunction { }
namespace Alvorio.PingBiao.QingBiao.Core { }
namespace Alvorio.PingBiao.QingBiao.DA { }
namespace Alvorio.PingBiao.QingBiao.DataType { }
namespace Alvorio.PingBiao.QingBiao.Helpers { }
namespace Alvorio.PingBiao.QingBiao.Helpers.DataHandler { }
namespace Alvorio.PingBiao.QingBiao.Model { }
namespace Alvorio.PingBiao.QingBiao.Node { }
namespace Alvorio.PingBiao.QingBiao.Pingbiao { }
namespace Alvorio.PingBiao.QingBiao.ProjectDLL { }
namespace Alvorio.PingBiao.QingBiao.SAL { }
namespace Alvorio.PingBiao.QingBiao.WinCore { }
namespace Alvorio.PingBiao.QingBiao.uiserver.serverdll.secure { }
namespace Alvorio.SECURITY { }
namespace Alvorio.TBJS.datacollecter.PDFGEN { }
namespace Alvorio.ZTB.BE { }
namespace Alvorio.ZTB.BLL { }
namespace Alvorio.ZTB.BusinessFinance { }
namespace Alvorio.ZTB.BusinessTemplate { }
namespace Alvorio.ZTB.Context { }
namespace Alvorio.ZTB.Core.APPLib { }
namespace Alvorio.ZTB.Core.AttachmentService { }
namespace Alvorio.ZTB.Core.BKColumnNames { }
namespace Alvorio.ZTB.Core.BiaoQuery { }
namespace Alvorio.ZTB.Core.Bll { }
namespace Alvorio.ZTB.Core.Business { }
namespace Alvorio.ZTB.Core.CommonClass { }
namespace Alvorio.ZTB.Core.Component { }
namespace Alvorio.ZTB.Core.Configuration { }
namespace Alvorio.ZTB.Core.DA { }
namespace Alvorio.ZTB.Core.DAL { }
namespace Alvorio.ZTB.Core.DBAccess { }
namespace Alvorio.ZTB.Core.Dal { }
namespace Alvorio.ZTB.Core.Data { }
namespace Alvorio.ZTB.Core.DataObject { }
namespace Alvorio.ZTB.Core.Database { }
namespace Alvorio.ZTB.Core.DatabaseAccess { }
namespace Alvorio.ZTB.Core.Entity { }
namespace Alvorio.ZTB.Core.ExcelHelper.Extend { }
namespace Alvorio.ZTB.Core.Interface { }
namespace Alvorio.ZTB.Core.Loger { }
namespace Alvorio.ZTB.Core.Model { }
namespace Alvorio.ZTB.Core.PvmBusiness { }
namespace Alvorio.ZTB.Core.SerialIO.Tacs4.Model { }
namespace Alvorio.ZTB.Core.SystemFrame.Interface { }
namespace Alvorio.ZTB.Core.Tools { }
namespace Alvorio.ZTB.Core.Utility { }
namespace Alvorio.ZTB.Core.XMLUtil { }
namespace Alvorio.ZTB.Core.XmlParser.Localization { }
namespace Alvorio.ZTB.Core.XmlParser.Ztb { }
namespace Alvorio.ZTB.Core.XmlParser.ZtbHtml { }
namespace Alvorio.ZTB.Core.ZHHelper { }
namespace Alvorio.ZTB.Core.ZTBStructure { }
namespace Alvorio.ZTB.DBHelper { }
namespace Alvorio.ZTB.DBLibrary { }
namespace Alvorio.ZTB.Data { }
namespace Alvorio.ZTB.DataBases { }
namespace Alvorio.ZTB.DataManager { }
namespace Alvorio.ZTB.DbPowerLibrary { }
namespace Alvorio.ZTB.Library { }
namespace Alvorio.ZTB.LocalDataInterface { }
namespace Alvorio.ZTB.ProjectScheme { }
namespace Alvorio.ZTB.QingBiao { }
namespace Alvorio.ZTB.ZBManage.Element { }
namespace Alvorio.ZTB.ZBManage.PDM { }
namespace B1HYeWXUTeM574ITsJ { }
namespace BaseFunction { }
namespace BaseObject { }
namespace BiaoJiaCalcNew { }
namespace DataAccess { }
namespace DbOperate { }
namespace DotZLib { }
namespace Drawings { }
namespace GALVEVAN.Common { }
namespace JelkNMwe91jT01802B8 { }
namespace Model { }
namespace OEJSW3JYVRSdrutbJc { }
namespace QingBiao { }
namespace Qingbiao { }
namespace RbD3Z9drDHHmhQs44ff { }
namespace Reporting.Notes { }
namespace SetResult.SetObject.HT { }
namespace Support { }
namespace TBBase.Data { }
namespace TBBase.Utility { }
namespace UtilCode { }
namespace Utility { }
namespace Xj6uiUP5DiNDpJ3OgpE { }
namespace Ysl64xGnALLgvAfNrWR { }
namespace ZTB.WebApi.Utility { }
namespace Zbb { }
namespace com.alvorio.Library.Function { }
namespace com.alvorio.db { }
namespace iTextSharp.text.api { }
namespace iTextSharp.text.pdf.parser { }
namespace myOhln4M6gdbAWC86nt { }
namespace qEwrB5IUuZlGWhflAQI { }
namespace themeForm { }
namespace ySMXVdwuukNdJCJ3Jr { }

namespace App.Reports
{
    public partial class FbfxReportWriter
    {
        /// <summary>The hidden string of a key (a GUID), given as the key itself.</summary>
        private static string V(string key) { return key; }
    }
}
