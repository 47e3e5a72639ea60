/*
 * Builds the front-end scoring detail chapter of a PDF report. CreateQDFS reads the tender code
 * and the bid's price and score attributes from the cached XML, then writes a title and a code
 * line. It fills the four-column table that CreateTable7_1 opens with a header row: one row per
 * expert Param5013 node, then five numbered summary rows derived from the summed results and the
 * bid attributes. The table is then added to the chapter.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ElvaLio
{
    class TorlaLia
    {
        #region =====================生成第7章=====================
        private static PdfPTable CreateTable7_1(PDFGenerate currentPdfGen)
        {
            currentPdfGen.SetFont(Core.FontName, 9, Font.BOLD);
            // Relative widths, so the scoring-method column gets half the row (5 of 10 parts).
            float[] columnWidths = { 1, 2, 5, 2 };
            // Only the header cells are written here; CreateQDFS writes the data and summary cells
            // through currentPdfGen after this returns.
            PdfPTable columnTable = currentPdfGen.CreatePDFTable(4, columnWidths);

            currentPdfGen.AddToCell2( "序号" );
            currentPdfGen.AddToCell2( "前端评分项" );
            currentPdfGen.AddToCell2( "前端评标记分方式" );
            currentPdfGen.AddToCell2( "得分" );

            return columnTable;
        }

        /// <summary>
        /// 前端评分详情
        /// </summary>
        /// <param name="currentPdfGen"></param>
        /// <param name="gcache"></param>
        public static void CreateQDFS(PDFGenerate currentPdfGen, GlobalCache gcache)
        {

            //招标编号
            String Code = "";
            XmlNodeList XmlNodeList = gcache.ReadNodes( "/XmlData/ProjectItemData/Code" );
            // Expects at least one Code node carrying a value attribute; the first node's value is
            // printed after the label.
            Code = XmlNodeList[0].Attributes["value"].Value;

            XmlNodeList titleList = gcache.ReadNodes( TagConst.TAG_BIDDINFOPR );
            String totalSendJE = titleList[0].Attributes[TagConst.ATTR_VALUE].Value;


            Chapter chapter = currentPdfGen.CreateChapter( "前端评分详情" );
            currentPdfGen.SetFont( Core.FontName, 18, Font.BOLD );

            currentPdfGen.AddInChapter( currentPdfGen.CreateParagraph( 1, "前端评分详情" ), chapter );
            currentPdfGen.SetFont( Core.FontName, 9 );


            #region
            Phrase phrase = currentPdfGen.CreatePhrase("招标编号：");
            Chunk remuneration = currentPdfGen.CreateChunk(Code);
            currentPdfGen.AddInChapter( currentPdfGen.AddChunk( phrase, remuneration ), chapter );
            #endregion

            PdfPTable columngTable = CreateTable7_1( currentPdfGen );

            //前端评分详情
            currentPdfGen.SetFont( Core.FontName, 9 );

            XmlNodeList schemeList = gcache.ReadNodes( TagConst.TAG_BIDDINFOPR );

            decimal totalPrice = 0, zhl = 0, SJ = 0, waip = 0, nbfp = 0;
            decimal QDS = 0;//前端得分
            // Each node overwrites the six values, so with several nodes only the last one's
            // attributes are used below.
            foreach ( XmlElement config in schemeList )
            {
                // GetAttribute gives an empty string for a missing attribute, which is mapped to
                // "0"; any other non-numeric text makes Convert.ToDecimal throw.
                totalPrice = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_VALUE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_VALUE ) );
                zhl = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_SALEROOMRATE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_SALEROOMRATE ) );
                SJ = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_GDPRICESCORE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_GDPRICESCORE ) );
                waip = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_EXTERNALSCORE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_EXTERNALSCORE ) );
                nbfp = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_INTERNALSCORE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_INTERNALSCORE ) );
                QDS = Convert.ToDecimal( config.GetAttribute( TagConst.ATTR_PREENDSCORE ) == "" ? "0" : config.GetAttribute( TagConst.ATTR_PREENDSCORE ) );

            }

            XmlNodeList Pingbiaolist = gcache.ReadNodes( "/XmlData/BidAppraisalExpertSugester/Param5013" );
            int i = 1;
            String scorename = "";
            String scoreway = "";
            decimal teamscore = 0;
            foreach ( XmlElement selectMoney in Pingbiaolist )
            {
                currentPdfGen.AddToCell2( i.ToString() );
                currentPdfGen.AddToCell2( selectMoney.GetAttribute( TagConst.ATTR_KOUCETITLE ) );

                // scoreway keeps the first row's title and scorename ends with the last row's, so
                // the weighted-average label reads "first-last"; an empty title shows as "0".
                if ( i == 1 )
                {
                    scoreway = Convert.ToString( selectMoney.GetAttribute( TagConst.ATTR_KOUCETITLE ) == "" ? "0" : selectMoney.GetAttribute( TagConst.ATTR_KOUCETITLE ) );
                }
                scorename = Convert.ToString( selectMoney.GetAttribute( TagConst.ATTR_KOUCETITLE ) == "" ? "0" : selectMoney.GetAttribute( TagConst.ATTR_KOUCETITLE ) );
                currentPdfGen.AddToCell2_Left( selectMoney.GetAttribute( TagConst.ATTR_KOUCECONTENT ), 1, 1 );
                currentPdfGen.AddToCell2_Right( PDFGenerate.ConvertJE( selectMoney.GetAttribute( TagConst.ATTR_KOUCERESULT ) ), 1, 1 );
                // Running sum of every row's result, with blanks counted as 0; it is the base for
                // all the derived rows below.
                teamscore = teamscore + Convert.ToDecimal( selectMoney.GetAttribute( TagConst.ATTR_KOUCERESULT ) == "" ? "0" : selectMoney.GetAttribute( TagConst.ATTR_KOUCERESULT ) );
                i++;
            }
            //总分
            currentPdfGen.AddToCell2( (i++).ToString());
            currentPdfGen.AddToCell2( "加权平均分(" + scoreway + "-" + scorename + " )" +":" , 1, 2 );
            currentPdfGen.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( teamscore, 2 ).ToString() ), 1, 1 );
            //折扣率
            currentPdfGen.AddToCell2( (i++).ToString());
            currentPdfGen.AddToCell2( "折扣优惠(暂不考虑下浮率)"+":", 1, 2 );
            currentPdfGen.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( waip, 2 ).ToString() ), 1, 1 );
            //现金折让
            currentPdfGen.AddToCell2( (i++).ToString());
            currentPdfGen.AddToCell2("现金折让(暂不考虑下浮率)(调价后总价-折扣报价)" + ":", 1, 2);
            // No digit count is given, so this rounds to a whole number with the default to-even
            // rule: 85.5 gives 86 and 84.5 gives 84.
            currentPdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(teamscore - waip).ToString()), 1, 1);
            currentPdfGen.AddToCell2( (i++).ToString());
            // By now i has moved one past this row, so i - 2 is the number of the cash-discount
            // row above (6 with 3 items).
            currentPdfGen.AddToCell2( "加权履约信誉平均分(" + (i - 2).ToString() + "-" + SJ + ")" + ":", 1, 2 );
            // The difference times the percentage in SJ: teamscore 90, waip 5 and SJ 20 give 85 *
            // 20 / 100 = 17.00.
            currentPdfGen.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( (teamscore - waip) * SJ / 100, 2 ).ToString() ), 1, 1 );
            //投标总价（折扣前）
            currentPdfGen.AddToCell2((i++).ToString());
            currentPdfGen.AddToCell2("投标总价（折扣前）" + ":", 1, 2);
            currentPdfGen.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( totalPrice, 2 ).ToString() ), 1, 1 );
            // The filled table goes in after the code line, and the chapter is added to the
            // document only after all rows are written.
            currentPdfGen.AddInChapter( columngTable, chapter );
            currentPdfGen.AddInChapter( chapter, true );
        }
        #endregion
    }
}
