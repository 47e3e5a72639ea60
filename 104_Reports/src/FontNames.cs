// Font-name constants the section writers pass to PDFGenerate.SetFont. No part holds the classes;
// each value is the font its name says, as PDFGenerate names fonts ("宋体", "黑体", "楷体", "仿宋")
// or, for a font file, the file of that font (SimSun as PDFGenerate.NormalFontPath gives it, SimHei).

/// <summary>Font names.</summary>
public static class SystemFinalStatic
{
    public const string FONT_STSONG = "宋体";
    public const string FONT_HEITI = "黑体";
    public const string FONT_KAITI = "楷体";
}

/// <summary>Font names: 微软雅黑.</summary>
public static class BF
{
    public const string YaHeiHalf = "微软雅黑";
}

/// <summary>Font names.</summary>
public static class FONT
{
    public const string SONG = "宋体";
    public const string 仿宋 = "仿宋";
}

/// <summary>Font names.</summary>
public static class GlobalConst
{
    public const string BASE_FONT = "宋体";
    /// <summary>The report font's file (SimSun, as PDFGenerate.NormalFontPath gives it).</summary>
    public const string FontPath = "c:/windows/fonts/simsun.ttc,0";
    /// <summary>A file-type code; chosen: its own name (nothing gives its value).</summary>
    public const string FileType_HLW_ZT = "HLW_ZT";
}

/// <summary>Font name and style.</summary>
public static class MyFont
{
    public const string msSong = "宋体";
    public const int BOLD = iTextSharp.text.Font.BOLD;
}

/// <summary>The report font: its file (SimSun) and its name.</summary>
public static class Settings
{
    public const string fontFile = "c:/windows/fonts/simsun.ttc,0";
    public const string 字体 = "宋体";
}

namespace PdfReports2
{
    /// <summary>The font files; the first is the report font (SimSun, as PDFGenerate.NormalFontPath gives it).</summary>
    public static class Config
    {
        public static class gCommonProperty
        {
            public static readonly string[] FontsPATH = { Alvorio.ZTB.Core.PDFGenerate.NormalFontPath };
        }
    }

    /// <summary>Font names.</summary>
    public static class Consts
    {
        public const string arial = "Arial";
    }

    /// <summary>Font names.</summary>
    public static class GlobalSetting
    {
        public const string FONT_INTERNAL_SONG = "宋体";
    }
}

namespace PdfReports
{
    /// <summary>The base font of the PdfReports2 writers, as these PdfReports writers name it.</summary>
    public static class PdfReports2
    {
        public const string baseFont = "宋体";
    }
}

namespace PdfWriterDialog
{
    /// <summary>Font names: the default font of PDFGenerate, and 楷体.</summary>
    public static class xzdma
    {
        public const string FONT_TABLE_CONTENT = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
        public const string CHINESE_FONT_KAI = "楷体";
    }

    /// <summary>The title font of the tables: the default font of PDFGenerate.</summary>
    public static class ZTBChapterSet
    {
        public const string TableTitleFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    /// <summary>The normal font: the default font of PDFGenerate.</summary>
    public static class GlobalMethord
    {
        public const string NormalFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    /// <summary>Font names.</summary>
    public static class DefinedFonts
    {
        public const string BASE_FONT_CHINESE = "宋体";
    }

    /// <summary>Font names.</summary>
    public static class BaseFontNameConst
    {
        public const string HEITI = "黑体";
    }

    /// <summary>Font names.</summary>
    public static class ZTBFont
    {
        public const string SONG_STYPE = "宋体";
    }

    /// <summary>Font names.</summary>
    public static class ConstanStr
    {
        public const string SimSun = "宋体";
    }

    /// <summary>Font files.</summary>
    public static class constGlobal
    {
        public const string STR_SIMSUM_FONT_PATH = "c:/windows/fonts/simsun.ttc,0";
    }

    /// <summary>Font files.</summary>
    public static class TBSetting
    {
        public const string HEITIFONTDIR = "c:/windows/fonts/simhei.ttf";
    }

    public class CommonEnum
    {
        /// <summary>The fonts, by name (the name is passed as text).</summary>
        public enum FontTypeEnum
        {
            宋体,
            黑体,
            仿宋_GB2312
        }
    }
}

namespace Reports
{
    /// <summary>Font names: the simplified-Chinese font (宋体).</summary>
    public static class Config
    {
        public const string strJianTi = "宋体";
    }

    /// <summary>Font names.</summary>
    public static class Fonts
    {
        public const string BASE_YAHEI_FONT = "微软雅黑";
    }
}

namespace Reports2
{
    /// <summary>Font names.</summary>
    public static class ZBCommon
    {
        public const string song = "宋体";
    }
}

namespace ZB
{
    /// <summary>Font files.</summary>
    public static class ChineseFont
    {
        public const string FontPath = "c:/windows/fonts/simsun.ttc,0";
    }
}

namespace Reports2
{
    /// <summary>The font of these writers: the default font of PDFGenerate.</summary>
    public static class CBR_SINGLE
    {
        public const string Font_JSZG = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace ElvaLio
{
    /// <summary>The font of these writers: the default font of PDFGenerate.</summary>
    public static class PDFEncoding
    {
        public static string get()
        {
            return Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
        }
    }
}

namespace Alvorio.ZTB.Framework.SysModule
{
    /// <summary>The font file of these writers: PDFGenerate's normal font (SimSun).</summary>
    public static class PDFHelper
    {
        public static string GetFontPath()
        {
            return Alvorio.ZTB.Core.PDFGenerate.NormalFontPath;
        }
    }
}

namespace com.alvorio.Library.Function
{
    /// <summary>The font file of these writers: PDFGenerate's normal font (SimSun).</summary>
    public static class CommFunc
    {
        public static string GetFontPath()
        {
            return Alvorio.ZTB.Core.PDFGenerate.NormalFontPath;
        }
    }
}

namespace PdfReports3
{
    /// <summary>Font names: the font by its name.</summary>
    public static class SysFont
    {
        public const string SimHei = "黑体";

        public static string GetFont(string name)
        {
            return name;
        }
    }
}

namespace Pdf.Budget
{
    /// <summary>Font names.</summary>
    public static class FontStyleConst
    {
        public const string HeiTi = "黑体";
    }
}

namespace PdfReports
{
    /// <summary>Font names: 黑体, 宋体 (FontST) and 微软雅黑.</summary>
    public static class Constant
    {
        public const string heiti = "黑体";
        public const string FontST = "宋体";
        public const string STR_YAHEI = "微软雅黑";
    }

    /// <summary>Font names.</summary>
    public static class PdfFonts
    {
        public const string Song = "宋体";
    }
}

namespace PdfReports2
{
    /// <summary>The default font of PDFGenerate.</summary>
    public static class Global_Base
    {
        public const string FONT_Default = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace App.Reports2
{
    /// <summary>Font names.</summary>
    public static class SysConfig
    {
        public const string sFontSimSun = "宋体";
    }
}

namespace BD
{
    /// <summary>Font names.</summary>
    public static class Constants
    {
        public const string songtiFont = "宋体";
    }
}

namespace App.Cover
{
    /// <summary>Font names.</summary>
    public static class FONTTYPE
    {
        public const string 楷体_GB2312 = "楷体";
    }
}

namespace PdfReports2
{
    /// <summary>Font names.</summary>
    public static class ConstValue
    {
        public const string KAITI = "楷体";
    }

    /// <summary>Font names.</summary>
    public static class GlobalApp
    {
        public const string FONT_KAI = "楷体";
    }

    /// <summary>Font names: 宋体 and 黑体.</summary>
    public static class ReportEngine
    {
        public static string GetSongTi3()
        {
            return "宋体";
        }

        public static string GetHeiTi2()
        {
            return "黑体";
        }
    }
}

namespace Reports
{
    /// <summary>The Chinese font of these writers: the default font of PDFGenerate.</summary>
    public static class CommFuntionCs
    {
        public const string g_chinese = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    /// <summary>Font names (BLACK: 黑体).</summary>
    public static class FontSet
    {
        public const string BLACK = "黑体";
    }
}

namespace Reports.Pdf
{
    /// <summary>The default font of PDFGenerate.</summary>
    public static class PDFFontInfo
    {
        public const string DEFAULT = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace Reports.Pdf3
{
    /// <summary>Font names.</summary>
    public static class Font_Type
    {
        public const string song = "宋体";
    }
}

namespace TB
{
    /// <summary>The font files of the PDF host under the name these writers use (see ElvaLio.TELLANOCreater).</summary>
    public static class TELLANOCreater
    {
        public const string TimesFont = ElvaLio.TELLANOCreater.TimesFont;
    }
}
