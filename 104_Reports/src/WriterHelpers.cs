// Helpers and names the remaining section writers call that no part holds: written from their callers.
using System.Configuration;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;

/// <summary>The project line under a section title: 工程名称：<单项工程>-<单位工程>, as the writers beside these write it.</summary>
internal static class ProjectInfoWriter
{
    public static void SectionAddText1(string dwgcMC, string dxgcMC, PDFGenerate pdfGenerate, Section section)
    {
        Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
        Chunk chunk = pdfGenerate.CreateChunk(string.IsNullOrEmpty(dxgcMC) ? dwgcMC : dxgcMC + "-" + dwgcMC);
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
    }

    public static void WriteProjectInfo(string dwgcMC, string dxgcMC, PDFGenerate pdfGenerate, Section section)
    {
        SectionAddText1(dwgcMC, dxgcMC, pdfGenerate, section);
    }
}

namespace PdfReports
{
    /// <summary>The project line (see ProjectInfoWriter) under the name these writers use.</summary>
    internal static class DrawingHelpers
    {
        public static void AddGCXX(string dwgcMC, string dxgcMC, PDFGenerate pdfGenerate, Section section)
        {
            global::ProjectInfoWriter.SectionAddText1(dwgcMC, dxgcMC, pdfGenerate, section);
        }
    }

    // Fonts of the other piece of SectionWriter (not in the repo). Chosen: Hiragino has no font file
    // here, so the plain face is 宋体 and the bold one (YB) 黑体.
    public partial class SectionWriter
    {
        private const string strHiraginoFont = "宋体";
        private const string strHiraginoYBFont = "黑体";
    }
}

namespace PdfReports3
{
    /// <summary>Names these writers import statically.</summary>
    internal static class Util
    {
        public const string SimHeiBaseFont = "黑体";
    }
}

namespace ElvaLio
{
    /// <summary>The font the ElvaLio writers that name it set.</summary>
    internal static class Core
    {
        public const string FontName = PDFGenerate.DefaultFont;
    }
}

namespace App.Reports
{
    /// <summary>The report font setting these writers read.</summary>
    internal class PDFSetting
    {
        public static readonly PDFSetting Instance = new PDFSetting();
        public string FontFamilyEn = PDFGenerate.DefaultFont;
    }
}

namespace Reports.Pdf2
{
    /// <summary>The report settings: a key of the program's config file &lt;appSettings&gt;; the font (fonttype) is 宋体 when it is not set.</summary>
    internal static class settings
    {
        public static string GetConfigProperty(string key)
        {
            string v = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(v) && key == "fonttype") return PDFGenerate.DefaultFont;
            return v ?? "";
        }
    }

    /// <summary>Resource texts by key; as with the hidden strings, the key itself is returned (nothing is decoded).</summary>
    internal static class PDFResource
    {
        public static string GetString(string key) { return key; }
    }
}

namespace Reports.Information
{
    /// <summary>Hidden strings of these writers: the key as text (see HiddenStringTables.cs).</summary>
    internal static class Common
    {
        public static string Anip(int id) { return id.ToString(); }
    }
}

namespace SummaryReports
{
    /// <summary>The report database queries under the name these writers use (see DataAccess.ReportDb).</summary>
    internal static class ReportDataSource
    {
        public static string GetValue(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Value(cache, sql); }
        public static DataTable GetDataTable(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Table(cache, sql); }
    }
}

namespace RpRMhchdlRuA36W55m
{
    /// <summary>The report database queries under the name these writers use (see DataAccess.ReportDb).</summary>
    internal static class ReportDataAccess
    {
        public static DataTable GetDataTable(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Table(cache, sql); }
    }
}

// The obfuscator's start-up hooks some writers call first: they set nothing up here.
namespace Startup { internal static class Initializer { public static void UhY5ewGz17itj() { } } }
namespace Bootstrap { internal static class Initializer { public static void Initialize() { } } }
namespace GObyC54QV1l5Cp9UuBF { internal static class ZtF0xP41VnmQnr8utNk { public static void pJDn6xfz7Gh4C() { } } }

namespace Reports.Pdf
{
    /// <summary>Element names of the bid XML these writers read; chosen: each is its own name.</summary>
    internal static class TzWenJuan
    {
        public static class TB
        {
            public const string TZ9_XMDCB_TBGS = "TZ9_XMDCB_TBGS";
            public static class TZ9_XMDCB_TBGS_TBFY
            {
                public const string Z3B42d1e9db8981145 = "Z3B42d1e9db8981145";
                public const string Z3B42dc9d1ebcc3069 = "Z3B42dc9d1ebcc3069";
            }
        }
    }
}

/// <summary>
/// The fonts of the item-list writers: GetFontPath gives the font for one of these names as
/// PDFGenerate.SetFont takes it (PDFGenerate.GetBaseFont finds its file). The names' values were
/// chosen: the face each name says (SHUS 宋体, FSJT 仿宋, BOOK 新宋体).
/// </summary>
internal static class dllFunAndVar
{
    public const string SHUS = "宋体";
    public const string FSJT = "仿宋";
    public const string BOOK = "新宋体";

    public static string GetFontPath(string font)
    {
        return font;
    }
}

namespace Reports.Properties
{
    /// <summary>The report font these writers read from the resources (明体: the Song face).</summary>
    internal static class Resources
    {
        internal const string strMINGTI = "宋体";
    }
}

namespace Vo41rWKmDesrjSAKjT
{
    /// <summary>The font these writers name (简体中文: the Song face).</summary>
    internal static class BaseFont
    {
        public const string ChineseSimple = "宋体";
    }
}

namespace App.Reports
{
    // The font of the other piece of SummaryReportWriter (not in the repo).
    public partial class SummaryReportWriter
    {
        private const string BaseFont = "宋体";
    }
}

namespace Drawings
{
    /// <summary>The project line (see ProjectInfoWriter) under the name these writers use.</summary>
    internal static class DrawingHelpers
    {
        public static void SetDwdxInfo(string dwgcMC, string dxgcMC, PDFGenerate pdfGenerate, Section section)
        {
            global::ProjectInfoWriter.SectionAddText1(dwgcMC, dxgcMC, pdfGenerate, section);
        }
    }
}

namespace ElvaLio
{
    /// <summary>The project's report settings these writers read: the font of the tables (FONT_Cgs, 宋体).</summary>
    public class ProjectConfig
    {
        private static readonly ProjectConfig instance = new ProjectConfig();
        public string FONT_Cgs = PDFGenerate.DefaultFont;

        public static ProjectConfig GetInstance()
        {
            return instance;
        }
    }
}

namespace Alvorio.ZTB.EntityCore
{
    /// <summary>The report font these writers name (the Asian Song font built into iText).</summary>
    public static class PdfFont
    {
        public const string STSONG = "STSong-Light";
    }
}

/// <summary>
/// The string hash a compiled C# switch on strings computes (32-bit FNV-1a over the UTF-16 chars);
/// the writers decompiled with such a switch call it by this name.
/// </summary>
internal static class StringHasher
{
    public static uint ComputeStringHash(string s)
    {
        uint hash = 2166136261u;
        if (s != null)
        {
            for (int i = 0; i < s.Length; i++) hash = (s[i] ^ hash) * 16777619u;
        }
        return hash;
    }
}

namespace PdfReports2
{
    /// <summary>The report font of these writers (字体: the default Song face).</summary>
    internal static class XYCommon
    {
        public static string ZTFONT() { return PDFGenerate.DefaultFont; }
    }
}

namespace PdfReports
{
    /// <summary>The font these writers name: 华文细黑 (its file, STXIHEI.TTF, as PDFGenerate.GetBaseFont maps it).</summary>
    internal static class BaseFun
    {
        public const string FontFile_XiHei = "华文细黑";
    }
}
