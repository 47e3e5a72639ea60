/*
 * Writes a fixed contents chapter: one 18-point heading, an empty phrase and chunk at 9 points,
 * and a three-column table. The table's header and all fourteen body rows come from the string
 * table. The section writers add a section to globalCache.chap, but this method creates its own
 * chapter and hands it to AddInChapter. Cells are added through o without naming the table, so the
 * header must be built first and the body calls must stay in groups of three.
 */
using System.Runtime.CompilerServices;

using Alvorio.ZTB.Core;

using ElvaLio;



namespace ChapterReports
{
    internal class ContentsChapter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            // Relative widths of 1, 5 and 2 out of 8 give the middle column 62.5% of the table
            // width and the outer columns 12.5% and 25%.
            float[] s = new float[]
            {
                1f,
                5f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(3, s);
            // The three header cells fill one row, so HeaderRows = 1 repeats just that row when
            // the table breaks across pages.
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(718));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(730));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(742));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            iTextSharp.text.Chapter chapter = o.CreateChapter(TextResources.StringTable.FdcRghE1Rx(754));
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 18f, 1);
            o.AddInChapter(o.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(780)), chapter);
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            // Both the phrase and the chunk are empty strings, so an empty element is added
            // between the heading and the table.
            iTextSharp.text.Phrase phrase = o.CreatePhrase("");
            iTextSharp.text.Chunk ch = o.CreateChunk("");
            o.AddInChapter(o.AddChunk(phrase, ch), chapter);
            iTextSharp.text.pdf.PdfPTable t = ContentsChapter.CreateHeaderTable(o);
            // Fourteen body rows follow, each with one centered cell and two left-aligned cells;
            // adding or removing a single call would misalign every later row.
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(802));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(0), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(808), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(830));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(836), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(846), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(868));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(874), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(916), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(938));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(944), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(962), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(984));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(990), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1018), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1040));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1046), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1078), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1104));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1110), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1138), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1160));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1166), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1184), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1210));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1216), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1250), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1276));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1284), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1308), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1334));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1342), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1354), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1380));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1388), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1414), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1440));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1448), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1472), 1, 1);
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1494));
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1502), 1, 1);
            o.AddToCell2_Left(TextResources.StringTable.FdcRghE1Rx(1536), 1, 1);
            // AddInSection accepts the chapter because iTextSharp's Chapter derives from Section.
            o.AddInSection(t, chapter);
            // The chapter is passed on only after its heading, its empty phrase and its table are
            // in place.
            o.AddInChapter(chapter, true);
        }
    }
}
