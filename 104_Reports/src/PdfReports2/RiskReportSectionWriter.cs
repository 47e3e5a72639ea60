/*
 * Writes a social-insurance and housing-fund fee calculation section into a PDF from the XML held
 * in globalCache.doc_temp, in two variants: WriteReportSection and WriteReportSection2015. Each
 * public method returns at once when the aqwmsgffys sheet is absent. Otherwise it creates a
 * section, writes a heading and the unit name, and creates a 16-column table. It then writes
 * header cells, some of them nested five- or two-column tables, calls three private helpers in a
 * fixed order, adds the table to the section and starts a new page. Each helper reads its own
 * sheet under Details/Sheets, splits a comma list of field names and writes value rows, each a
 * label cell followed by one cell per name, taken from the matching Fields element. No call passes
 * a row or column position, so the order of calls alone orders the cells.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using PdfWriterDialog;
using System.Data.OleDb;
using System.Data.SQLite;


namespace PdfReports2
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is kept between calls except what
    /// pdfGenerate and globalCache carry.
    /// </summary>
    public class RiskReportSectionWriter
    {
        /// <summary>
        /// Writes three value rows for the eight statutory fee fields of the dwgcfy sheet:
        /// amount_two, then rate, then amount. The sheet check comes before any write, so a missing
        /// sheet leaves no label and no cell at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteStatutoryFeeRows(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Evaluated from the document node, this relative XPath matches only when the root
            // element is Details; any other root gives null and the early return below.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/dwgcfy");
            if (sheetNode == null) return; 

            // The same eight names are read three times, once per row. The 2015 helper uses an
            // identical list against a different sheet.
            String fieldList = @"ldgwfycj,sgghfycj,qjjxfycj,dgfyzb,jlfymh,sbsh,sbllngz,gsbz";
            String[] fieldNames = fieldList.Split(',');

            // The row label is written first, so in the output each row is this label followed by
            // eight value cells.
            pdfGenerate.AddToCell2(@"法定规费项目",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                // The field is looked up again in every loop rather than once. A name with no
                // matching element falls to the else branch and gives a blank cell.
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount_two")==""?@"0":field.GetAttribute("amount_two")),
                        1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
            }

            // Second row: the rate attribute of the same eight fields, with the same "0"
            // substitution and blank cell for a missing element.
            pdfGenerate.AddToCell2(@"计算比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),
                        1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
            }

            // Third row reads the amount attribute, not amount_two as the first row does. A field
            // with only amount_two set therefore shows a value in row one and "0" here.
            pdfGenerate.AddToCell2(@"下浮比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount")==""?@"0":field.GetAttribute("amount")),
                        1,  i == 11 ? 2 : 1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
                }
            }
        }

        /// <summary>
        /// Writes the actual-amount header labels, then three value rows for seven fields of the
        /// sjjequ sheet. Unlike WriteStatutoryFeeRows, the labels are written before the sheet
        /// check. When sjjequ is missing, the labels still appear but no value rows do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteActualAmountRows(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The label and the seven column labels that follow correspond by position to the
            // seven field names below. 养老保险费 alone uses the one-argument overload, matching index
            // 0 of the list, which is the only value index that gets 1 as its last argument.
            pdfGenerate.AddToCell2("实际计取金额", 1, 2);
            pdfGenerate.AddToCell2("养老保险费");
            pdfGenerate.AddToCell2("登记备案养老保险费", 1, 2);
            pdfGenerate.AddToCell2("医疗保险费", 1, 2);
            pdfGenerate.AddToCell2("失业保险费", 1, 2);
            pdfGenerate.AddToCell2("工伤保险费", 1, 2);
            pdfGenerate.AddToCell2("生育保险费", 1, 2);
            pdfGenerate.AddToCell2("其中：民办学校教师", 1, 2);

            // Checked only after the labels, so returning here leaves a header with nothing under
            // it in this block.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/sjjequ");
            if(sheetNode==null)return;

            // The seven names map by index to the labels written above. Indexes 1 through 6 get 2
            // as the last argument, so there are six wide cells and one narrow one (index 0).
            String fieldList = @"ylbxf,dj_ylbxf,yilbxf,sybxf,gsbxf,syubxf,mbzxjs";
            String[] fieldNames = fieldList.Split(',');

            // Worked count for each of these rows: index 0 gets 1 and indexes 1 to 6 get 2, so the
            // last arguments of the seven value cells sum to 1 + 6 × 2 = 13.
            pdfGenerate.AddToCell2(@"计费基数",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                // A missing element still emits a blank cell with the same last argument. Every
                // row therefore has exactly seven value cells regardless of the XML.
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base")==""?@"0":field.GetAttribute("base")),
                        1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2:1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 1 || i == 2 || i == 3 || i == 4 ||     i == 5 || i == 6 ? 2:1);
            }

            // Rate row, same field order and the same width pattern as the base row so the columns
            // line up.
            pdfGenerate.AddToCell2(@"计算比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),
                        1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2:1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2:1);
            }

            // Amount row. A missing element writes an empty string here, while the 2015
            // counterpart writes "0".
            pdfGenerate.AddToCell2(@"下浮比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount")==""?@"0":field.GetAttribute("amount")),
                        1,  i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2:1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2:1);
                }
            }
        }

        /// <summary>
        /// Writes two header-and-value blocks from the zfbyfyjs sheet. Each block has a label row,
        /// then a base row and a rate row. The first block's fourteen labels, including 序号, are
        /// written before the sheet check, so a missing sheet leaves only that header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteHousingFundRows(PDFGenerate pdfGenerate,
            GlobalCache globalCache)
        {
            //实际计取金额
            pdfGenerate.AddToCell2("实际计取金额", 6, 1);
            // 序号 and the thirteen labels after it line up with the thirteen names of the first
            // field list.
            pdfGenerate.AddToCell2("序号", 1, 2);
            pdfGenerate.AddToCell2("总发包价（万元）");
            pdfGenerate.AddToCell2("其中：安全文明施工措施费（万元）");
            pdfGenerate.AddToCell2("14个月以上工期增加费（万元）");
            pdfGenerate.AddToCell2("总承包服务费（万元）");
            pdfGenerate.AddToCell2("总承包服务费的50％（万元）");
            pdfGenerate.AddToCell2("属于农名工工资（万元）");
            pdfGenerate.AddToCell2("属于二类人员工资（万元）");
            pdfGenerate.AddToCell2("计算本项费用的人工费（万元）");
            pdfGenerate.AddToCell2("应按费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按15％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按8％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按5％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("实际计取金额（万元）");
            
            // Both blocks read this one node. Returning here skips the second header as well as
            // all values.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/zfbyfyjs");
            if(sheetNode == null) return;

            // First list of thirteen names. Every value cell of this block passes 1 as the last
            // argument, so nothing is widened.
            String fieldList = @"zfbj,aqwmsgf,jgfy,gcglf,zcf,qzfyzs,zhfwfyf,nmyjg,ejryjg,rgfy,yfslqje,phjffyje,ssjwjf";
            String[] fieldNames = fieldList.Split(',');

            
            // The row labels in this method are the literal strings base and rate. They are
            // printed as written, unlike the Chinese labels of the other helpers.
            pdfGenerate.AddToCell2(@"base",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base")==""?@"0":field.GetAttribute("base")),
                        1, 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 1);
            }

            // Rate row for the first list, with a blank cell for any missing element so the column
            // count stays at thirteen.
            pdfGenerate.AddToCell2(@"rate",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),
                        1,  1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 1);
                }
            }

            //应按费率计算的住房公积金
            pdfGenerate.AddToCell2("序号", 1, 2);
            // Second header block. 14个月以上工期增加费 here passes 1, 2 while the same label in the first
            // block uses the one-argument overload.
            pdfGenerate.AddToCell2("总发包价（万元）");
            pdfGenerate.AddToCell2("其中：安全文明施工措施费（万元）");
            pdfGenerate.AddToCell2("14个月以上工期增加费（万元）", 1, 2);
            pdfGenerate.AddToCell2("总承包服务费（万元）");
            pdfGenerate.AddToCell2("总承包服务费的50％（万元）");
            pdfGenerate.AddToCell2("属于农名工工资（万元）");
            pdfGenerate.AddToCell2("属于二类人员工资（万元）");
            pdfGenerate.AddToCell2("计算本项费用的人工费（万元）");
            pdfGenerate.AddToCell2("应按费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按15％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按8％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按5％平均费率计算的住房公积金（万元）");

            // Reuses fieldList and fieldNames. The first ten names match the first list, and the
            // last three differ (yyslqje, pjffyje, pjffsfdgjj), so those columns read other
            // elements of the same sheet.
            fieldList = @"zfbj,aqwmsgf,jgfy,gcglf,zcf,qzfyzs,zhfwfyf,nmyjg,ejryjg,rgfy,yyslqje,pjffyje,pjffsfdgjj";
            fieldNames = fieldList.Split(',');

            // Index 11 is pjffyje, the twelfth name, and it alone gets 2. Worked count: twelve
            // cells with 1 plus one with 2 gives last arguments summing to 14.
            pdfGenerate.AddToCell2(@"base", 1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base")==""?@"0":field.GetAttribute("base")),1, 
                        i == 11?2:1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 
                        i == 11?2:1);
            }

            // Rate row for the second list, with the same index-11 rule so it lines up with the
            // base row above.
            pdfGenerate.AddToCell2(@"rate", 1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    decimal checkedAmount = System.Convert.ToDecimal( field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),1, 
                        i == 11?2:1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 
                        i == 11?2:1);
                }
            }
        }

        /// <summary>
        /// 输出造价章节
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate类</param>
        /// <param name="globalCache">全局缓存</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdfGenerate,
            GlobalCache globalCache)
        {
            // Only the existence of aqwmsgffys is tested; none of its fields are read here. When
            // it is missing, no section is created, no page is added and none of the helpers run.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/aqwmsgffys");
            if(sheetNode == null) return;

            //创建章节
            Section sectionDwgc = pdfGenerate.CreateSection(
                @"工程经济成本分析",
                1,
                globalCache.chap);
            //输出章节标题
            pdfGenerate.SetFont(@"宋体", 18, 1);//宋体
            // Only the heading paragraph text depends on strQingDanGF. The section title passed to
            // CreateSection stays the same in both branches, and the comparison is an exact string
            // match.
            if(globalCache.strQingDanGF==@"2008营业税")
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"安全文 明施工措施费 计算表 (费税金)"),
                    sectionDwgc);
            }else
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"工程经济成本分析"), 
                    sectionDwgc);
            }
            // Called after the 18-point heading paragraph is created and before the unit-name
            // paragraph and the table cells.
            pdfGenerate.SetFont(@"宋体", 9);//宋体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, 
                @"单位工程:"+globalCache.strDwgcMC+@""), sectionDwgc);

            // Sixteen relative widths, matching the 16 passed to CreatePDFTable. The first two
            // columns are half as wide as each of the other fourteen.
            float[] columnWidths = { 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f,2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // tableBase is not touched again until it is added to the section after all helpers
            // have run. Every cell in between goes through pdfGenerate.
            PdfPTable tableBase = pdfGenerate.CreatePDFTable(16,columnWidths);
            // The first header cell passes 8, 1, unlike the 1, 2 used for most labels.
            pdfGenerate.AddToCell2(@"成本评价-社保费用计算表-附表一",
                8, 1);
            pdfGenerate.AddToCell2("序号",1, 2);
            
            //法定费项目计取
            pdfGenerate.AddToCell2(@"法定费项目计取", 1, 1);

            //法定费以及计算基数的表格
            PdfPTable feeTable = pdfGenerate.CreatePDFTable(new float[5] { 2f, 2f, 2f, 2f, 2f });
            // Cells here go straight into feeTable through its own AddCell, not through
            // pdfGenerate.AddToCell2. The first cell passes 1, 5 against five widths, followed by
            // five label cells.
            feeTable.AddCell(pdfGenerate.CreateCell2("法定费", 1, 5));
            feeTable.AddCell(pdfGenerate.CreateCell2("规费"));
            feeTable.AddCell(pdfGenerate.CreateCell2("劳动保险费"));
            feeTable.AddCell(pdfGenerate.CreateCell2("实名制考核"));
            feeTable.AddCell(pdfGenerate.CreateCell2("减免合计"));
            feeTable.AddCell(pdfGenerate.CreateCell2("实际计取金额"));


            // The whole five-column feeTable is passed as one argument, so it is written as a
            // single nested cell.
            pdfGenerate.AddToCell2(feeTable, 1, 5);

            // Same construction as feeTable: a cell passing 1, 5, then five labels for the base
            // columns, nested as one cell.
            PdfPTable baseTable = pdfGenerate.CreatePDFTable(new float[5] { 2f, 2f, 2f, 2f, 2f });
            baseTable.AddCell(pdfGenerate.CreateCell2("计费基数", 1, 5));
            baseTable.AddCell(pdfGenerate.CreateCell2("总发包价（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("单独承包的安全文明施工措施费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("工程管理费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("直接性劳务费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("其中：扩大工作范围工资（元"));

            pdfGenerate.AddToCell2(baseTable, 1, 5);

            //合并
            PdfPTable mergeTable = pdfGenerate.CreatePDFTable(new float[2] { 2f, 2f });
            // Two-width nested table with two cells, each passing 1, 2.
            mergeTable.AddCell(pdfGenerate.CreateCell2("其中：计费基数", 1, 2));
            mergeTable.AddCell(pdfGenerate.CreateCell2("下浮比例", 1, 2));
            // After this nested cell, the helpers follow in a fixed order: statutory fees, actual
            // amounts, then housing fund. Since no position is passed, swapping these calls
            // reorders the rows in the table.
            pdfGenerate.AddToCell2(mergeTable, 1, 2);


            //法定费项目计取表格
            WriteStatutoryFeeRows(pdfGenerate, globalCache);

            //实际计取金额表格
            WriteActualAmountRows(pdfGenerate, globalCache);

            //住房公积金的表格
            WriteHousingFundRows(pdfGenerate, globalCache);


            

            //输出工程经济指标分析主表
            pdfGenerate.AddInSection(tableBase,
                sectionDwgc);

            //另起一页
            pdfGenerate.NewSectionPage(sectionDwgc);
        }

        /// <summary>
        /// Same three rows as WriteStatutoryFeeRows, with the same eight names, but read from the
        /// dwgcfyn sheet. A missing sheet again returns before any write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteStatutoryFeeRows2015(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Sheet name dwgcfyn, not dwgcfy. The two variants can only share data if both sheets
            // exist in doc_temp.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/dwgcfyn");
            if(sheetNode==null)return; 

            String fieldList = @"ldgwfycj,sgghfycj,qjjxfycj,dgfyzb,jlfymh,sbsh,sbllngz,gsbz";
            String[] fieldNames = fieldList.Split(',');

            // Row label, then eight amount_two cells. An empty or absent attribute becomes "0",
            // and a missing element gives a blank cell.
            pdfGenerate.AddToCell2(@"法定规费项目",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount_two")==""?@"0":field.GetAttribute("amount_two")),1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
            }

            // Rate row over the same eight names, in the same column order as the row above.
            pdfGenerate.AddToCell2(@"计算比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
            }

            // Amount row. A missing element writes an empty string here, unlike the amount row of
            // WriteActualAmountRows2015.
            pdfGenerate.AddToCell2(@"下浮比例",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount")==""?@"0":field.GetAttribute("amount")),
                        1,  i == 11 ? 2 : 1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, i == 11 ? 2 : 1);
                }
            }
        }

        /// <summary>
        /// The 2015 actual-amount block adds an 其他保险费 column, giving eight labels and eight names.
        /// It reads the yljefyjs sheet, not sjjequ, and writes the labels before the sheet check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteActualAmountRows2015(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2("实际计取金额", 1, 2);
            pdfGenerate.AddToCell2("养老保险费");
            pdfGenerate.AddToCell2("登记备案养老保险费", 1, 2);
            // 医疗保险费 and 其他保险费 both use the one-argument overload. They line up with list indexes 2
            // and 3, which get 1 as their last argument below.
            pdfGenerate.AddToCell2("医疗保险费");
            pdfGenerate.AddToCell2("其他保险费");
            pdfGenerate.AddToCell2("失业保险费", 1, 2);
            pdfGenerate.AddToCell2("工伤保险费", 1, 2);
            pdfGenerate.AddToCell2("生育保险费", 1, 2);
            pdfGenerate.AddToCell2("其中：民办学校教师", 1, 2);

            //养老医疗保险计算
            String fieldList = @"xsjcf,ylbxf,dj_ylbxf,yilbxf,sybxf,gsbxf,syubxf,mbzxjs";
            // The list starts with xsjcf at index 0, so every other name sits one index later than
            // in the non-2015 list. This is why the width indexes below differ.
            String[] fieldNames = fieldList.Split(',');

            // Returning here after the labels leaves the header in the PDF without its three value
            // rows.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details" + @"/Sheets" + @"/yljefyjs");
            if (sheetNode == null) return;

            // Indexes 1, 4, 5, 6 and 7 get 2, and indexes 0, 2 and 3 get 1. Worked count: 3 × 1 +
            // 5 × 2 = 13 for the last arguments of each value row.
            pdfGenerate.AddToCell2(@"计费基数", 1, 2);
            for (int i = 0; i < fieldNames.Length; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/" + fieldNames[i]);
                if (field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base") == "" ? @"0" : field.GetAttribute("base")),
                        1, i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"", 1, i == 1 || i == 4 || i == 5 || i == 6 ||
                        i == 7 ? 2 : 1);
            }

            // Rate row, using the same index rule so each rate sits under its base value.
            pdfGenerate.AddToCell2(@"计算比例", 1, 2);
            for (int i = 0; i < fieldNames.Length; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/" + fieldNames[i]);
                if (field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate") == "" ? @"0" : field.GetAttribute("rate")),
                        1, i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right(@"", 1, i == 1 || i == 4 || i == 5 || i == 6 ||
                        i == 7 ? 2 : 1);
            }

            // Amount row for the eight names, with the same width rule as the two rows above.
            pdfGenerate.AddToCell2(@"下浮比例", 1, 2);
            for (int i = 0; i < fieldNames.Length; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/" + fieldNames[i]);
                if (field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("amount") == "" ? @"0" : field.GetAttribute("amount")),
                        1, i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
                else
                {
                    // A missing element writes the literal "0" without ConvertJE, not the blank
                    // cell used by every other helper. An absent field in this row looks like a
                    // real zero.
                    pdfGenerate.AddToCell2_Right(@"0", 1, i == 1 || i == 4 || i == 5 || i == 6 ||
                        i == 7 ? 2 : 1);
                }
            }
        }

        /// <summary>
        /// Two header-and-value blocks from zfbyfyjs, as in WriteHousingFundRows. Here the first
        /// field list is split before the sheet check, and the first header is written before it as
        /// well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteHousingFundRows2015(PDFGenerate pdfGenerate,
            GlobalCache globalCache)
        {
            //住房公积金的表格
            //实际计取金额
            pdfGenerate.AddToCell2("实际计取金额", 6, 1);
            pdfGenerate.AddToCell2("序号", 1, 2);
            pdfGenerate.AddToCell2("总发包价（万元）");
            pdfGenerate.AddToCell2("其中：安全文明施工措施费（万元）");
            pdfGenerate.AddToCell2("14个月以上工期增加费（万元）");
            pdfGenerate.AddToCell2("总承包服务费（万元）");
            pdfGenerate.AddToCell2("总承包服务费的50％（万元）");
            pdfGenerate.AddToCell2("属于农名工工资（万元）");
            pdfGenerate.AddToCell2("属于二类人员工资（万元）");
            pdfGenerate.AddToCell2("计算本项费用的人工费（万元）");
            pdfGenerate.AddToCell2("应按费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按15％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按8％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按5％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("实际计取金额（万元）");
            //应按费率计算的住房公积金
            String fieldList = @"zfbj,aqwmsgf,jgfy,gcglf,zcf,qzfyzs,zhfwfyf,nmyjg,ejryjg,rgfy,yfslqje,phjffyje,ssjwjf";
            // Thirteen names in the first list. All value cells in this block pass 1 as the last
            // argument.
            String[] fieldNames = fieldList.Split(',');

            // Same sheet name as the non-2015 helper, so both variants read the same housing-fund
            // data.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/zfbyfyjs");
            if(sheetNode == null) return;

            // Base row for the first list. An empty or absent attribute becomes "0" and a missing
            // element becomes a blank cell.
            pdfGenerate.AddToCell2(@"base",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base")==""?@"0":field.GetAttribute("base")),
                        1,  1);
                else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 1);
                }
            }
            // Rate row for the first list, written directly after the base row with no new header
            // between them.
            pdfGenerate.AddToCell2(@"rate",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),
                        1, 1);
                else
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 1);
            }

            // Second header: twelve labels after 序号. It ends with 实际计取金额 passing 1, 2 and has no
            // 5％ label, so it differs from the second header of WriteHousingFundRows.
            pdfGenerate.AddToCell2(@"序号",1, 2);
            
            // The labels from here to 应按8％ use the one-argument overload.
            pdfGenerate.AddToCell2("总发包价（万元）");
            pdfGenerate.AddToCell2("其中：安全文明施工措施费（万元）");
            pdfGenerate.AddToCell2("14个月以上工期增加费（万元）");
            pdfGenerate.AddToCell2("总承包服务费（万元）");
            pdfGenerate.AddToCell2("总承包服务费的50％（万元）");
            pdfGenerate.AddToCell2("属于农名工工资（万元）");
            pdfGenerate.AddToCell2("属于二类人员工资（万元）");
            pdfGenerate.AddToCell2("计算本项费用的人工费（万元）");
            pdfGenerate.AddToCell2("应按费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按15％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("应按8％平均费率计算的住房公积金（万元）");
            pdfGenerate.AddToCell2("实际计取金额（万元）", 1, 2);
            
            // The second list swaps the last three names (yyslqje, pjffyje, pjffsfdgjj), the same
            // swap as in the non-2015 helper.
            fieldList = @"zfbj,aqwmsgf,jgfy,gcglf,zcf,qzfyzs,zhfwfyf,nmyjg,ejryjg,rgfy,yyslqje,pjffyje,pjffsfdgjj";
            fieldNames = fieldList.Split(',');

            // Index 11, pjffyje, passes 2 and all others pass 1. Worked count: 12 × 1 + 2 = 14.
            pdfGenerate.AddToCell2(@"base",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("base")==""?@"0":field.GetAttribute("base")),1, 
                        i == 11?2:1);
                else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 
                        i == 11?2:1);
                }
            }

            // Rate row for the second list. It keeps the index-11 rule so its columns match the
            // base row.
            pdfGenerate.AddToCell2(@"rate",1, 2);
            for(int i = 0 ; i < fieldNames.Length ; i++)
            {
                var field = (XmlElement)sheetNode.SelectSingleNode(@"Fields/"+ fieldNames[i]);
                if(field != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                        field.GetAttribute("rate")==""?@"0":field.GetAttribute("rate")),1, 
                        i == 11?2:1);
                }else
                {
                    pdfGenerate.AddToCell2_Right(@"" ,  1, 
                        i == 11?2:1);
                }
            }
        }

        /// <summary>
        /// 输出造价章节
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate类</param>
        /// <param name="globalCache">全局缓存</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSection2015(PDFGenerate pdfGenerate,
            GlobalCache globalCache)
        {
            // The same gate sheet as WriteReportSection. A missing aqwmsgffys means no section, no
            // heading and no page for this variant either.
            var sheetNode = globalCache.doc_temp.SelectSingleNode(@"Details"+ @"/Sheets"+@"/aqwmsgffys");
            if(sheetNode == null) return;

            //创建章节
            Section sectionDwgc = pdfGenerate.CreateSection(
                @"安全文明施工整改措施费 计算表 (费含税)",
                1,globalCache.chap);

            // The heading is fixed here; strQingDanGF is not consulted in the 2015 variant.
            pdfGenerate.SetFont(@"宋体", 18, 1);//宋体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"安全文明施工整改措施费 计算表 (费含税)"),
                sectionDwgc);

            // Switched after the heading and before the unit name, the same order as in
            // WriteReportSection.
            pdfGenerate.SetFont(@"宋体", 9);//宋体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, 
                @"单位工程:"+globalCache.strDwgcMC+@""), sectionDwgc);

            // Same sixteen widths and column count as the non-2015 table. Only the helpers called
            // below differ.
            float[] columnWidths = { 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f,2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableBase = pdfGenerate.CreatePDFTable(16,columnWidths);
            // The header cells from here to the merge table match WriteReportSection exactly, so a
            // change to one header should be mirrored in the other method.
            pdfGenerate.AddToCell2(@"成本评价-社保费用计算表-附表一",
                8, 1);
            // Passes 1, 2, the same as the 序号 label that begins each helper's header block.
            pdfGenerate.AddToCell2("序号",1, 2);
            
            //法定费项目计取
            pdfGenerate.AddToCell2(@"法定费项目计取", 1, 1);

            //法定费以及计算基数的表格
            PdfPTable feeTable = pdfGenerate.CreatePDFTable(new float[5] { 2f, 2f, 2f, 2f, 2f });
            feeTable.AddCell(pdfGenerate.CreateCell2("法定费", 1, 5));
            feeTable.AddCell(pdfGenerate.CreateCell2("规费"));
            feeTable.AddCell(pdfGenerate.CreateCell2("劳动保险费"));
            feeTable.AddCell(pdfGenerate.CreateCell2("实名制考核"));
            feeTable.AddCell(pdfGenerate.CreateCell2("减免合计"));
            feeTable.AddCell(pdfGenerate.CreateCell2("实际计取金额"));


            pdfGenerate.AddToCell2(feeTable, 1, 5);

            PdfPTable baseTable = pdfGenerate.CreatePDFTable(new float[5] { 2f, 2f, 2f, 2f, 2f });
            baseTable.AddCell(pdfGenerate.CreateCell2("计费基数", 1, 5));
            baseTable.AddCell(pdfGenerate.CreateCell2("总发包价（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("单独承包的安全文明施工措施费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("工程管理费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("直接性劳务费（万元）"));
            baseTable.AddCell(pdfGenerate.CreateCell2("其中：扩大工作范围工资（元"));

            pdfGenerate.AddToCell2(baseTable, 1, 5);

            //合并
            PdfPTable mergeTable = pdfGenerate.CreatePDFTable(new float[2] { 2f, 2f });
            // Same two-cell nested table as in WriteReportSection, each cell passing 1, 2.
            mergeTable.AddCell(pdfGenerate.CreateCell2("其中：计费基数", 1, 2));
            mergeTable.AddCell(pdfGenerate.CreateCell2("下浮比例", 1, 2));
            // The merge table is the last header cell before the helpers write their rows.
            pdfGenerate.AddToCell2(mergeTable, 1, 2);

            //法定费项目计取赋值
            WriteStatutoryFeeRows2015(pdfGenerate, globalCache);

            // Runs between the statutory-fee and housing-fund helpers. Since no position is
            // passed, moving this call changes which rows follow the header.
            WriteActualAmountRows2015(pdfGenerate, globalCache);
            
            

            //住房公积金的表格
            WriteHousingFundRows2015(pdfGenerate, globalCache);

            //输出工程经济指标分析主表
            pdfGenerate.AddInSection(tableBase,
                sectionDwgc);
            //另起一页
            pdfGenerate.NewSectionPage(sectionDwgc);
        }
    }
}
