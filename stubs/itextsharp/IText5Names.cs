// Stand-in: the iText 5 member names the 104 report writers and 088's OperatePDF call, which the served iText 4.1.6 port
// (iTextSharp.LGPLv2.Core) lacks or holds under another name. Each hands on to the served package.
// C# 14 extension members (static ones too); a project that calls them sets <LangVersion>14</LangVersion>.
// The font names are the font names PDFGenerate.SetFont/GetBaseFont take: the Song names are the
// Asian font built into iText (STSong-Light), SIMSUN/SIMHEI/KAI the Windows fonts they name.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.util;

namespace iTextSharp.text
{
    public static class IText5TextNames
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
        }

        extension(Paragraph)
        {
            public static int ALIGN_LEFT => Element.ALIGN_LEFT;
            public static int ALIGN_CENTER => Element.ALIGN_CENTER;
        }

        extension(Font)
        {
            public static string KAI => "楷体";
        }

        extension(FontFactory)
        {
            public static string STSONG => "STSong-Light";
        }
    }
}

namespace iTextSharp.text.pdf
{
    public static class IText5PdfNames
    {
        extension(BaseFont)
        {
            public static string STSONG => "STSong-Light";
            public static string STSONG_LIGHT => "STSong-Light";
            public static string STSong_Light => "STSong-Light";
            public static string STSongStd => "STSong-Light";
            public static string STSongStd_Light => "STSong-Light";
            public static string STSUNG => "STSong-Light";
            public static string STSUNG_LIGHT => "STSong-Light";
            public static string STSUN => "STSong-Light";
            public static string ASIAN_FONT => "STSong-Light";
            public static string SIMSUN => "宋体";
            public static string SIMHEI => "黑体";
            public static string BOLD => "黑体";

            /// <summary>CreateFont with the embedding flag as a number (0 not embedded).</summary>
            public static BaseFont CreateFont(string name, string encoding, int embedded)
            {
                return BaseFont.CreateFont(name, encoding, embedded != 0);
            }
        }

        extension(PdfName)
        {
            public static PdfName CONTENTS => PdfName.Contents;
            public static PdfName RESOURCES => PdfName.Resources;
            public static PdfName XOBJECT => PdfName.Xobject;
            public static PdfName SUBTYPE => PdfName.Subtype;
            public static PdfName IMAGE => PdfName.Image;
        }

        extension(SimpleBookmark)
        {
            /// <summary>The bookmarks (an ArrayList of bookmark maps, as GetBookmark gives them) as XML.</summary>
            public static void ExportToXML(IList list, TextWriter wrt, string encoding, bool onlyAscii)
            {
                var maps = new List<INullValueDictionary<string, object>>();
                foreach (object o in list) maps.Add((INullValueDictionary<string, object>)o);
                SimpleBookmark.ExportToXml(maps, wrt, encoding, onlyAscii);
            }

            public static List<INullValueDictionary<string, object>> ImportFromXML(TextReader inp)
            {
                return SimpleBookmark.ImportFromXml(inp);
            }
        }
    }
}
