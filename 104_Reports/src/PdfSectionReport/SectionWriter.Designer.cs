using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using myOhln4M6gdbAWC86nt;
using ElvaLio;

namespace PdfSectionReport
{
    internal class SectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateListTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringLookup.hJNbpYYiVI(1612), 9f);
            float[] w = new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            var item = pdf.CreatePDFTable(7, w);
            item.HeaderRows = 1;
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(14774));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(2308));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(1792));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(6454));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(1808));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(1816));
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(1640));
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdf, GlobalCache cache)
        {
            var sd = pdf.CreateSection(StringLookup.hJNbpYYiVI(18604), 1, cache.chap);
            pdf.SetFont(StringLookup.hJNbpYYiVI(1612), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.hJNbpYYiVI(18604)), sd);
            pdf.SetFont(StringLookup.hJNbpYYiVI(1612), 9f);
            var phrase = pdf.CreatePhrase(StringLookup.hJNbpYYiVI(1684));
            var chunk = pdf.CreateChunk(cache.strDwgcMC + StringLookup.hJNbpYYiVI(10148) + cache.strDwgcBH + StringLookup.hJNbpYYiVI(10154));
            var phrase2 = pdf.AddChunk(phrase, chunk);
            pdf.AddInSection(phrase2, sd);
            var pdfptable = CreateListTable(pdf);
            var node = cache.doc_temp.SelectSingleNode(StringLookup.hJNbpYYiVI(14886));
            decimal num = 0m;
            foreach (XmlNode node2 in node.ChildNodes)
            {
                var node2n = (XmlElement)node2;
                var code = node2n.GetAttribute(StringLookup.hJNbpYYiVI(14934));
                if (code == StringLookup.hJNbpYYiVI(5034) || code == StringLookup.hJNbpYYiVI(5494) || code == StringLookup.hJNbpYYiVI(18640) || code == StringLookup.hJNbpYYiVI(18650) || code == StringLookup.hJNbpYYiVI(18660) || code == StringLookup.hJNbpYYiVI(18670))
                {
                    pdf.AddToCell2(code.Substring(2));//添加子标题
                    pdf.AddToCell2_Left(node2n.GetAttribute(StringLookup.hJNbpYYiVI(1768)), 1, 1);//添加子标题名称
                    pdf.AddToCell2(StringLookup.hJNbpYYiVI(6304));
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(node2n.GetAttribute(StringLookup.hJNbpYYiVI(14922))), 1, 1);//添加子标题价格
                    pdf.AddToCell2("");//添加空列
                }
                foreach (XmlNode node3 in node2.ChildNodes)
                {
                    var node3n = (XmlElement)node3;
                    num += Convert.ToDecimal((node3n.GetAttribute(StringLookup.hJNbpYYiVI(4328)) == "") ? StringLookup.hJNbpYYiVI(2738) : node3n.GetAttribute(StringLookup.hJNbpYYiVI(4328)));
                    pdf.AddToCell2(node3n.GetAttribute(StringLookup.hJNbpYYiVI(7074)));
                    pdf.AddToCell2_Left(node3n.GetAttribute(StringLookup.hJNbpYYiVI(1768)), 1, 1);
                    pdf.AddToCell2(node3n.GetAttribute(StringLookup.hJNbpYYiVI(1866)));
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(node3n.GetAttribute(StringLookup.hJNbpYYiVI(1874))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(node3n.GetAttribute(StringLookup.hJNbpYYiVI(4744))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(node3n.GetAttribute(StringLookup.hJNbpYYiVI(4328))), 1, 1);
                    pdf.AddToCell2_Left(node3n.GetAttribute(StringLookup.hJNbpYYiVI(1776)), 1, 1);
                }
            }
            pdf.AddToCell2("");
            pdf.AddToCell2(StringLookup.hJNbpYYiVI(3178));
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");//添加空列
            pdf.AddInSection(pdfptable, sd);
            pdf.NewSectionPage(sd);
        }
    }
}
