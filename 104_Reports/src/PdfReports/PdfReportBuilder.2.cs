using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;
using DataAccess;

namespace PdfReports
{
    class PdfReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(0), 10, 1);
            float[] widths = new float[] { 1f, 2f, 4f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(13, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.GetString(8));
            o.AddToCell2(StringTable.GetString(13992));
            o.AddToCell2(StringTable.GetString(16));
            o.AddToCell2(StringTable.GetString(3616));
            o.AddToCell2(StringTable.GetString(3604));
            o.AddToCell2(StringTable.GetString(3628));
            o.AddToCell2(StringTable.GetString(3636));
            o.AddToCell2(StringTable.GetString(3646));
            o.AddToCell2(StringTable.GetString(3656));
            o.AddToCell2(StringTable.GetString(3666));
            o.AddToCell2(StringTable.GetString(3676));
            o.AddToCell2(StringTable.GetString(3684));
            o.AddToCell2(StringTable.GetString(6120));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate o, PdfWriterDialog2.GlobalCache s)
        {
            int i = 1;
            Section section = o.CreateSection(StringTable.GetString(7906), 1, s.chap);
            o.SetFont(StringTable.GetString(8928), 16, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.GetString(7906)) as IElement, section);
            o.SetFont(StringTable.GetString(8928), 12, 1);
            Phrase phrase68 = o.CreatePhrase(StringTable.GetString(108));
            o.SetFont(StringTable.GetString(8936), 12);
            Chunk chunk69 = o.CreateChunk(s.strDwgcMC + StringTable.GetString(122) + s.strDwgcBH + StringTable.GetString(128));
            o.AddInSection(o.AddChunk(phrase68, chunk69) as IElement, section);
            PdfPTable table162 = CreateHeaderTable(o);
            o.SetFont(StringTable.GetString(0), 11);
            DataTable dt = QueryHelper.ExecuteDataTable(s, StringTable.GetString(14004) + s.strDwgcBH + StringTable.GetString(14070));

            foreach (DataRow row in dt.Rows)
            {
                string strDXGCMC = row[StringTable.GetString(6254)].ToString();
                string strDXGCBH = row[StringTable.GetString(194)].ToString();
                string strDXBDMC = row[StringTable.GetString(6266)].ToString();
                string strJLDW = row[StringTable.GetString(900)].ToString();
                double SL = double.Parse(row[StringTable.GetString(6648)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6648)].ToString());
                double ZHDJ = double.Parse(row[StringTable.GetString(6658)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6658)].ToString());
                double HJ = double.Parse(row[StringTable.GetString(6668)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6668)].ToString());
                double RGF = double.Parse(row[StringTable.GetString(6678)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6678)].ToString());
                double CLF = double.Parse(row[StringTable.GetString(6688)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6688)].ToString());
                double SGJJ = double.Parse(row[StringTable.GetString(11712)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(11712)].ToString());
                double GLF = double.Parse(row[StringTable.GetString(6314)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : row[StringTable.GetString(6314)].ToString());
                int j = 1;
                DataTable dtSon = QueryHelper.ExecuteDataTable(s, StringTable.GetString(14094) + strDXGCMC + StringTable.GetString(14170) + s.strDwgcBH + StringTable.GetString(9014));
                j += dtSon.Rows.Count;
                o.AddToCell2(i.ToString(), j, 1);
                o.AddToCell2(strDXGCMC, j, 1);
                o.AddToCell2_Left(strDXGCBH, j, 1);
                o.AddToCell2_Left(StringTable.GetString(242), j, 1);
                o.AddToCell2(StringTable.GetString(242));
                o.AddToCell2(strJLDW);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SL, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZHDJ, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(RGF, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CLF, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SGJJ, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GLF, 2).ToString()), 1, 1);
                foreach (DataRow sonRow in dtSon.Rows)
                {
                    string strDBDMC = sonRow[StringTable.GetString(14198)].ToString();
                    string strSonJLDW = sonRow[StringTable.GetString(900)].ToString();
                    double strSonSL = double.Parse(sonRow[StringTable.GetString(6648)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(6648)].ToString());
                    double strSonZHDJ = double.Parse(sonRow[StringTable.GetString(6658)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(6658)].ToString());
                    double strSonHJ = double.Parse(sonRow[StringTable.GetString(6668)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(6668)].ToString());
                    double strSonRGF = double.Parse(sonRow[StringTable.GetString(6678)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(6678)].ToString());
                    double strSonCLF = double.Parse(sonRow[StringTable.GetString(6688)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(6688)].ToString());
                    double strSonSGJJ = double.Parse(sonRow[StringTable.GetString(11712)].ToString() == StringTable.GetString(242) ? StringTable.GetString(242) : sonRow[StringTable.GetString(11712)].ToString());
                    o.AddToCell2_Left(strDBDMC, 1, 1);
                    o.AddToCell2(strSonJLDW);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonSL, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonZHDJ, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonHJ, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonRGF, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonCLF, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(strSonSGJJ, 2).ToString()), 1, 1);
                    o.AddToCell2("");
                }
                i++;
            }
            o.AddInSection(table162 as IElement, section);
            o.NewSectionPage(section);
        }
    }
}
