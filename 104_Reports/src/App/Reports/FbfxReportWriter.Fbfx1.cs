/*
 * Builds a summary table in a PDF from the XML held in globalCache.doc_temp, in two variants that
 * share one header builder. CreateHeaderTable sets a bold font, creates a 14-column table and
 * fills its header row, in which a nested eight-column table occupies eight of the columns. Each
 * writer emits a title and a caption line, then walks the groups selected from doc_temp. Every
 * group yields a full-width banner row, every item under it a numbered row with five text cells
 * and nine amounts, and every child element of an item a row numbered from the parent's number.
 * WriteFbfx1 puts its content into a chapter section and asks for a new page afterwards, while
 * WriteFbfx12 asks for the new page first and writes its content through AddIn. Both rely on the
 * current font held by pdfGenerate, so each SetFont call must stay ahead of the cells it styles.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reports
{
    public partial class FbfxReportWriter
    {
        //报价清单分类汇总表
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            // Every header cell below takes this bold 9-point setting, since none of the cell
            // calls passes a font of its own. The setting is still in force when the method
            // returns, which is why both callers set the plain 9-point font again before writing
            // data rows.
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 9, Font.BOLD);
            // These relative widths sum to 46: the first three columns get 2/46, 5/46 and 6/46,
            // columns 4 to 12 get 3/46 each and the last column 4/46. The array length is kept
            // equal to the column count 14 passed on the next line.
            float[] width = { 2f, 5f, 6f, 2f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 4f };
            // The header row fills these 14 columns as five single cells, the eight-column block
            // built below and one final cell (5 + 8 + 1 = 14). Each row written later by the
            // callers also adds up to 14 cells.
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(14, width);
            headerTable.HeaderRows = 1;     //这一句是关键：HeaderRows属性说明行数：1表示第一行是标题，2表示前两行是标题
            // This is the first of the five single header cells, covering columns 0 to 4. The
            // cells are added through pdfGenerate, not through headerTable, and headerTable is
            // what the method returns.
            PdfPCell firstCell = pdfGenerate.AddToCell2(V("d6d6894f-ea86-4437-bd4e-1050de98ecde"));

            pdfGenerate.AddToCell2(V("2fd66a2c-2c16-4a51-ae1a-4fe7956b93d4"));
            pdfGenerate.AddToCell2(V("35dd64ce-ae90-4218-8dca-5cb8078c006f"));
            pdfGenerate.AddToCell2(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931"));
            pdfGenerate.AddToCell2(V("0bbc58a3-403c-4c2e-8c4a-df2835d701a6"));

            //分类列：标题占一行合并8列，其下8个分类
            width = new float[] { 3, 3, 3, 3, 3, 3, 3, 3 };
            // The inner table has eight equal widths, matching the equal widths of outer columns 5
            // to 12 that it is placed over, so its divisions line up with the first eight amount
            // columns of the data rows.
            PdfPTable subTable = pdfGenerate.CreatePDFTable(width);
            // The inner title cell takes the 1, 8 span arguments, so it fills the whole first
            // inner row as the note above says. The eight cells after it fill the inner table's
            // second row, one per column.
            subTable.AddCell(pdfGenerate.CreateCell2(V("2e37feba-64b7-4720-9383-641d8c324bf0"), 1, 8));
            subTable.AddCell(pdfGenerate.CreateCell2(V("b9600729-1b9c-4786-809c-4e87291d7207")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("ed7bfe75-4678-49cf-b480-9ac3c53382c9")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("754a4e96-d628-4f3e-ac3a-36a86f9af0ef")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("44da8005-a390-4a61-82bb-b360fd7941af")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("4008a84c-0213-446c-a237-ea82225a14fa")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("fcefb28f-3a7a-47f2-8684-20132c8a930f")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("c7abd3dc-41b1-4435-af24-7d3e6d11333a")));
            subTable.AddCell(pdfGenerate.CreateCell2(V("4cbabd29-f275-4533-bb42-b92474a3c8f8")));
            // The whole inner table goes into the outer header row as one cell with the same 1, 8
            // span arguments. Because five cells come before it, it covers outer columns 5 to 12.
            pdfGenerate.AddToCell2(subTable, 1, 8);
            // This fourteenth header cell sits in column 13. Data rows put their nine amounts in
            // columns 5 to 13, so the ninth amount falls under this cell rather than under the
            // inner table.
            pdfGenerate.AddToCell2(V("ed4fee81-4463-45bf-80ba-e263a73f183b"));

            // At this point the table holds only its header row. Callers append the data rows
            // afterwards and add the table to the document once it is complete.
            return headerTable;
        }




        //*********************************** Section Start ***********************************
        // 生成报价清单分类汇总表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Create Section
            Section _section = pdfGenerate.CreateSection(V("65614bd0-fac9-4050-8d1e-4a55ce6bfc0c"),1, globalCache.chap);

            // 标题
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 18, Font.BOLD);
            // The same V key is used for this paragraph's text and for the CreateSection call
            // above. The 18-point bold font applies only to this paragraph, because the next line
            // sets the 9-point font before anything else is written.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, V("65614bd0-fac9-4050-8d1e-4a55ce6bfc0c")), _section);
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 9);

            // The caption is a fixed phrase followed by a chunk that joins two names from
            // globalCache with a V separator between them. Both are created while the plain
            // 9-point font is in force.
            Phrase tmPhase = pdfGenerate.CreatePhrase(V("33676090-8819-4771-bcca-85c218783272"));
            Chunk cmTchunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + V("9e00f626-f935-4d35-9086-8932d7d9d7f2") + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tmPhase, cmTchunk), _section);

            // 表格

            PdfPTable table = CreateHeaderTable(pdfGenerate);

            // 表格数据
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 9);
            // The top-level groups are selected by an XPath taken from V. If the result is empty,
            // the table keeps only its header row and is still added to the section below.
            XmlNodeList nls = globalCache.doc_temp.SelectNodes(V("a1eccb97-a0d1-4ceb-a026-14be1fee0ad1"));
            // This item counter is reset to 1 at the start of every group, so item numbers restart
            // in each group instead of running through the whole table.
            int i = 1;
            for (int j = 0; j < nls.Count; j++)
            {
                XmlNode nl = nls[j];
                XmlElement oE = (XmlElement)nl;
                // The group banner row is one blank cell in column 0 plus a centered cell with the
                // 1, 13 span arguments, which together fill 1 + 13 = 14 columns.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Center(oE.GetAttribute(V("c0fee7f2-3e4e-487f-a13c-623a15b80ef2")), 1, 13);

                i = 1;
                // The group's items are selected with a relative XPath from the group node. The
                // foreach casts each result to XmlElement, so the expression is expected to return
                // elements only.
                foreach (XmlElement pE in nl.SelectNodes(V("ec94f263-ff3f-4216-8ec9-825ffae85318")))
                {
                    double amount1 = 0;
                    double amount2 = 0;
                    double amount3 = 0;
                    double amount4 = 0;
                    double amount5 = 0;
                    double amount6 = 0;
                    double amount7 = 0;
                    double amount8 = 0;
                    double amount9 = 0;

                    XmlElement item = pE;
                    // The post-increment writes the current number and then advances the counter;
                    // for example, the third item prints 3 and leaves i at 4.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(item.GetAttribute(V("5251a256-1a89-4b38-8f46-b2f49c61b36a")));
                    // The description cell joins two attributes with a V separator.
                    // XmlElement.GetAttribute returns an empty string for a missing attribute, so
                    // either part can be blank without an exception.
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(V("d7d963e6-93ba-461f-9453-fcbf067a3b39")) + V("c306ea08-08f6-45c2-a601-b85eb1f8e3b8") + item.GetAttribute(V("d1c543dd-4ad9-42b7-9467-e921bc525fde")), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute(V("c2e5b08c-1987-4a82-ab36-81462c5e6f60")));
                    // This attribute is printed here as text and parsed again two lines below to
                    // decide whether the nine amounts are read at all.
                    pdfGenerate.AddToCell2_Right(item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")), 1, 1);
                    double isEmp_txt = 0;
                    isEmp_txt = Convert.ToDouble(item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")));
                    // If the value parses to zero, all nine amounts are forced to zero whatever
                    // their attributes hold. For example, "0" prints nine zero amounts, while
                    // "2.5" reads the nine attributes below.
                    if (isEmp_txt == 0)
                    {
                        amount1 = 0; amount2 = 0; amount3 = 0; amount4 = 0; amount5 = 0; amount6 = 0; amount7 = 0; amount8 = 0; amount9 = 0;

                    }
                    else
                    {
                        amount1 = Convert.ToDouble(item.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")));
                        amount2 = Convert.ToDouble(item.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")));
                        amount3 = Convert.ToDouble(item.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")));
                        amount4 = Convert.ToDouble(item.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")));
                        amount5 = Convert.ToDouble(item.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")));
                        amount6 = Convert.ToDouble(item.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")));
                        amount7 = Convert.ToDouble(item.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")));
                        amount8 = Convert.ToDouble(item.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")));
                        amount9 = Convert.ToDouble(item.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")));
                    }
                    // The nine right-aligned amount cells fill columns 5 to 13 and complete the
                    // item row at 5 + 9 = 14 cells. Each double is turned into text with ToString
                    // before ConvertJE formats it.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount1.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount2.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount3.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount4.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount5.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount6.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount7.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount8.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount9.ToString()), 1, 1);

                    // childIndex is restarted for every item, so child numbers count from 1 under
                    // each parent.
                    int childIndex = 1;
                    // i has already moved past this item, so i - 1 recovers the number just
                    // printed. For the third item, parentIndex is 3 and its children are labelled
                    // 3, separator, 1, then 3, separator, 2, and so on.
                    int parentIndex = i - 1;
                    // An item with no child nodes adds no extra rows. Only direct children are
                    // visited; elements nested deeper inside a child are not written.
                    if (pE.ChildNodes.Count != 0)
                    {
                        // Each child node is cast to XmlElement, so the item's children are
                        // expected to be elements only; a node of another kind cannot be cast.
                        foreach (XmlElement qE in pE.ChildNodes)
                        {
                            double childAmount1 = 0;
                            double childAmount2 = 0;
                            double childAmount3 = 0;
                            double childAmount4 = 0;
                            double childAmount5 = 0;
                            double childAmount6 = 0;
                            double childAmount7 = 0;
                            double childAmount8 = 0;
                            double childAmount9 = 0;
                            XmlElement child = qE;
                            // The child label is the parent number, a V separator and childIndex,
                            // which starts at 1 for each item and rises once per child row.
                            pdfGenerate.AddToCell2(parentIndex.ToString() + V("8064d001-57c5-40a5-bdf9-189bee5501d5") + (childIndex++).ToString(), 1, 1);
                            // Column 1 of a child row reads a different attribute from the item
                            // rows. Column 2 below uses a single attribute instead of the joined
                            // pair.
                            pdfGenerate.AddToCell2(child.GetAttribute(V("38f083c2-b2d5-4e66-872e-ff0366f70e1d")));
                            pdfGenerate.AddToCell2_Left(child.GetAttribute(V("d7d963e6-93ba-461f-9453-fcbf067a3b39")), 1, 1);
                            pdfGenerate.AddToCell2(child.GetAttribute(V("c2e5b08c-1987-4a82-ab36-81462c5e6f60")));
                            pdfGenerate.AddToCell2_Right(child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")), 1, 1);
                            // Children use the same zero test as items. The child's own value
                            // decides, independently of its parent's, whether its nine amounts are
                            // read or printed as zero.
                            double isEmp_txt1 = Convert.ToDouble(child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")));
                            if (isEmp_txt1 == 0)
                            {
                                childAmount1 = 0; childAmount2 = 0; childAmount3 = 0; childAmount4 = 0; childAmount5 = 0; childAmount6 = 0; childAmount7 = 0; childAmount8 = 0; childAmount9 = 0;
                            }
                            else
                            {
                                childAmount1 = Convert.ToDouble(child.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")));
                                childAmount2 = Convert.ToDouble(child.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")));
                                childAmount3 = Convert.ToDouble(child.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")));
                                childAmount4 = Convert.ToDouble(child.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")));
                                childAmount5 = Convert.ToDouble(child.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")));
                                childAmount6 = Convert.ToDouble(child.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")));
                                childAmount7 = Convert.ToDouble(child.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")));
                                childAmount8 = Convert.ToDouble(child.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")));
                                childAmount9 = Convert.ToDouble(child.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")));
                            }
                            // These nine right-aligned child amounts complete a 14-cell row, just
                            // like the item rows above.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount1.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount2.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount3.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount4.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount5.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount6.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount7.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount8.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount9.ToString()), 1, 1);
                        }
                    }
                }
            }
            // The table is added to the section only after every row is written, so the header row
            // from CreateHeaderTable comes first and the data rows follow it.
            pdfGenerate.AddInSection(table, _section);
            // 下一个章节必须另起一页
            pdfGenerate.NewSectionPage(_section);
        }



        // 报价清单分类汇总表（直接写入文档）
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx12(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Create Section
            Section _section = pdfGenerate.CreateSection(V("65614bd0-fac9-4050-8d1e-4a55ce6bfc0c"),1, globalCache.chap);

            // 下一个章节必须另起一页
            pdfGenerate.NewSectionPage(_section);

            // 标题
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 18, Font.BOLD);
            // Unlike WriteFbfx1, this method sends the title, caption and table through AddIn
            // instead of AddInSection, so _section receives only the NewSectionPage call above.
            // That new-page request also comes before the content here rather than after it.
            pdfGenerate.AddIn(pdfGenerate.CreateParagraph(1, V("65614bd0-fac9-4050-8d1e-4a55ce6bfc0c")));
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 9);

            // The caption matches the one in WriteFbfx1: a fixed phrase plus the two globalCache
            // names joined by the V separator.
            Phrase tmPhase = pdfGenerate.CreatePhrase(V("33676090-8819-4771-bcca-85c218783272"));
            Chunk cmTchunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + V("9e00f626-f935-4d35-9086-8932d7d9d7f2") + globalCache.strDwgcMC);
            pdfGenerate.AddIn(pdfGenerate.AddChunk(tmPhase, cmTchunk));

            // 表格
            PdfPTable table = CreateHeaderTable(pdfGenerate);



            // 表格数据
            pdfGenerate.SetFont(V("81cb1fcd-2b80-41bb-beba-109f726f1e9b"), 9);
            // From here to the end of the loops, rows are built exactly as in WriteFbfx1: a banner
            // row per group, numbered item rows with nine amounts, and numbered rows for each
            // item's children. A change to the row layout has to be made in both methods to keep
            // the two reports matching.
            XmlNodeList nls = globalCache.doc_temp.SelectNodes(V("a1eccb97-a0d1-4ceb-a026-14be1fee0ad1"));
            int i = 1;
            for (int j = 0; j < nls.Count; j++)
            {
                XmlNode nl = nls[j];
                XmlElement oE = (XmlElement)nl;
                // The banner row again takes 1 + 13 = 14 cells, a blank cell followed by the
                // centered group cell.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Center(oE.GetAttribute(V("c0fee7f2-3e4e-487f-a13c-623a15b80ef2")), 1, 13);

                // Numbering restarts at 1 in each group, as in WriteFbfx1.
                i = 1;

                // Each result of this relative XPath is cast to XmlElement, so only elements are
                // expected.
                foreach (XmlElement pE in nl.SelectNodes(V("ec94f263-ff3f-4216-8ec9-825ffae85318")))
                {
                    double amount1 = 0;
                    double amount2 = 0;
                    double amount3 = 0;
                    double amount4 = 0;
                    double amount5 = 0;
                    double amount6 = 0;
                    double amount7 = 0;
                    double amount8 = 0;
                    double amount9 = 0;

                    XmlElement item = pE;
                    // This prints the item number and advances i. The parent number for the
                    // children is then recovered as i - 1.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(item.GetAttribute(V("5251a256-1a89-4b38-8f46-b2f49c61b36a")));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(V("d7d963e6-93ba-461f-9453-fcbf067a3b39")) + V("c306ea08-08f6-45c2-a601-b85eb1f8e3b8") + item.GetAttribute(V("d1c543dd-4ad9-42b7-9467-e921bc525fde")), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute(V("c2e5b08c-1987-4a82-ab36-81462c5e6f60")));
                    pdfGenerate.AddToCell2_Right(item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")), 1, 1);
                    double isEmp_txt = 0;
                    // The empty-or-fallback value decides whether the nine amounts are parsed or
                    // forced to zero. Text that does not parse as a number raises a
                    // FormatException.
                    isEmp_txt = Convert.ToDouble(item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")));
                    if (isEmp_txt == 0)
                    {
                        amount1 = 0; amount2 = 0; amount3 = 0; amount4 = 0; amount5 = 0; amount6 = 0; amount7 = 0; amount8 = 0; amount9 = 0;
                    }
                    else
                    {
                        amount1 = Convert.ToDouble(item.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")));
                        amount2 = Convert.ToDouble(item.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")));
                        amount3 = Convert.ToDouble(item.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")));
                        amount4 = Convert.ToDouble(item.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")));
                        amount5 = Convert.ToDouble(item.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")));
                        amount6 = Convert.ToDouble(item.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")));
                        amount7 = Convert.ToDouble(item.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")));
                        amount8 = Convert.ToDouble(item.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")));
                        amount9 = Convert.ToDouble(item.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : item.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")));
                    }
                    // The nine amounts go into columns 5 to 13. The last one sits under the final
                    // header cell, not under the inner table.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount1.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount2.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount3.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount4.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount5.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount6.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount7.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount8.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount9.ToString()), 1, 1);

                    int childIndex = 1;
                    // This recovers the number of the item just written, since i was
                    // post-incremented when the item's number cell was added.
                    int parentIndex = i - 1;
                    if (pE.ChildNodes.Count != 0)
                    {

                        // Only elements are expected among the item's child nodes, because each
                        // one is cast to XmlElement.
                        foreach (XmlElement qE in pE.ChildNodes)
                        {
                            double childAmount1 = 0;
                            double childAmount2 = 0;
                            double childAmount3 = 0;
                            double childAmount4 = 0;
                            double childAmount5 = 0;
                            double childAmount6 = 0;
                            double childAmount7 = 0;
                            double childAmount8 = 0;
                            double childAmount9 = 0;
                            XmlElement child = qE;
                            // The child label is the parent number, the separator and the child's
                            // position; for example, 2, separator, 1 for the first child of the
                            // second item.
                            pdfGenerate.AddToCell2(parentIndex.ToString() + V("8064d001-57c5-40a5-bdf9-189bee5501d5") + (childIndex++).ToString(), 1, 1);
                            pdfGenerate.AddToCell2(child.GetAttribute(V("38f083c2-b2d5-4e66-872e-ff0366f70e1d")));
                            pdfGenerate.AddToCell2_Left(child.GetAttribute(V("d7d963e6-93ba-461f-9453-fcbf067a3b39")), 1, 1);
                            pdfGenerate.AddToCell2(child.GetAttribute(V("c2e5b08c-1987-4a82-ab36-81462c5e6f60")));
                            pdfGenerate.AddToCell2_Right(child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")), 1, 1);
                            // The child's own value, not the parent's, decides whether its amounts
                            // are read or printed as zero.
                            double isEmp_txt1 = Convert.ToDouble(child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("eb8f9c53-ae35-4a82-8b2b-e4f30f7c7931")));
                            if (isEmp_txt1 == 0)
                            {
                                childAmount1 = 0; childAmount2 = 0; childAmount3 = 0; childAmount4 = 0; childAmount5 = 0; childAmount6 = 0; childAmount7 = 0; childAmount8 = 0; childAmount9 = 0;
                            }
                            else
                            {
                                childAmount1 = Convert.ToDouble(child.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("3b29bb53-3a09-4da1-a893-03b91e70e5b6")));
                                childAmount2 = Convert.ToDouble(child.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("ea0192c7-9cd7-4e26-9affa09b081a75af")));
                                childAmount3 = Convert.ToDouble(child.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("e8ca1186-4f69-4023-863a-ad87cc669a86")));
                                childAmount4 = Convert.ToDouble(child.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("ac7eac9b-539b-4b5c-8284-7a8c99094bd3")));
                                childAmount5 = Convert.ToDouble(child.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("73df5b15-a1e9-4bb3-bee5-991b5bf6c8c5")));
                                childAmount6 = Convert.ToDouble(child.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("3ff71429-c298-4b8b-9fb6-66f85ae08023")));
                                childAmount7 = Convert.ToDouble(child.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("b57f9c17-be90-4e31-9933-bf4f3b5bef25")));
                                childAmount8 = Convert.ToDouble(child.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("6f9ca611-8474-436c-9c13-b6b80b3bc1b0")));
                                childAmount9 = Convert.ToDouble(child.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")) == "" ? V("7654a8ee-9238-4dad-8a52-fac2e4e315b9") : child.GetAttribute(V("7e6ecdda-21da-4091-8d56-b93c722f507d")));
                            }
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount1.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount2.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount3.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount4.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount5.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount6.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount7.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount8.ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childAmount9.ToString()), 1, 1);
                        }

                    }
                }
            }
            // The table is written once all rows are in place. No NewSectionPage call follows,
            // because this method made that call before writing the title.
            pdfGenerate.AddIn(table);
        }
    }
}
