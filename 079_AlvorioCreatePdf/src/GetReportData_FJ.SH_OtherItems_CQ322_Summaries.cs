/*
 * Builds the data for the other-items, fee and summary tables of a cost report, one ReportData per
 * table, with amounts formatted as strings through WriteCommon. The SH methods each take one Dwgc
 * and return a ReportData. Its header holds the project name and the 标段 value, its ListDicData
 * holds one dictionary per table row, and DicData["Hj"] holds a total rounded to two places. The
 * CQ322 methods take the whole XmData and return a one-element list with a row per project plus
 * column totals. WriteXmhz_CQ322 groups the Lb 3 items under each top-level Lb 2 item through the
 * recursive getDwgc. WriteDxhz_CQ322 reads the Lb 3 items straight from the flat list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Alvorio.BLL;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.Model.WorkOutLineXmData;
using System.Web;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {/// <summary>
        /// 全部标价
        /// cq322 SH
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteQtxm_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Fills the header from gc.Mc and from the parent project's DicData["Bdh"], so
            // gc.xmParent.Xmxx must be set before this is called.
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            // Running total for DicData["Hj"]. Only the rows numbered 1, 2, 3 and 4 add to it.
            decimal Hj = 0;
            // Entries are matched by their Bh code, and rows are added in the order of
            // gc.ListDwhz, not in the order of their Xh numbers. Entries with any other Bh produce
            // no row.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListDwhz)
            {
                #region 取得相应数据并加入list
                 
                // Each matching entry gets a fixed serial number and a fixed name; only the amount
                // comes from the data.
                if (qtxm.Bh == "Zlje")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "1");
                    dic.Add("Mc", "暂列金额");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    Hj += qtxm.Hj;
                    report.ListDicData.Add(dic);
                }
                else if (qtxm.Bh == "Zgj")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "2");
                    dic.Add("Mc", "暂估价");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    Hj += qtxm.Hj;
                    report.ListDicData.Add(dic);
                }
                else if (qtxm.Bh == "Clzgj")
                {
                    // The material sub-row 2.1 is listed but not added to Hj.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "2.1");
                    dic.Add("Mc", "材料暂估价");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    report.ListDicData.Add(dic);
                }
                else if (qtxm.Bh == "Zygczgj")
                {
                    // The sub-row 2.2 is also left out of Hj. For example, Zlje 100, Zgj 50, Clzgj
                    // 30, Zygczgj 20, Jrg 20 and Zcbfwf 10 give Hj = 100 + 50 + 20 + 10 = 180.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "2.2");
                    dic.Add("Mc", "专业工程暂估价");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    report.ListDicData.Add(dic);
                }
                else if (qtxm.Bh == "Jrg")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "3");
                    dic.Add("Mc", "计日工");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    Hj += qtxm.Hj;
                    report.ListDicData.Add(dic);
                }
                else if (qtxm.Bh == "Zcbfwf")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "4");
                    dic.Add("Mc", "总承包服务费");
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    dic.Add("Bz", "");
                    Hj += qtxm.Hj;
                    report.ListDicData.Add(dic);
                }
                #endregion 

            }
            //小计
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return report;
        }

        /// <summary>
        /// 暂列金额
        /// cq322 SH
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteZlje_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Same header as the other SH tables. The rows come from ListQtxmEx entries whose
            // DataType is Zlje, and each row carries its own serial number, name, unit and remark.
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            decimal hj = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p=>p.DataType==DataBaseInterFace.Model.EnumDataType.Zlje))
            {
                #region 取得相应数据并加入list
                dic = new Dictionary<string, string>();
                dic.Add("Xh", qtxm.Xh);
                dic.Add("Mc", qtxm.Mc);
                dic.Add("Dw", qtxm.Dw);
                dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                // The remark is read from the entry's DicData under "Bz", so every Zlje entry
                // needs that key.
                dic.Add("Bz", qtxm.DicData["Bz"]);
                // Adds up the same amounts the rows show, so the total equals the sum of the
                // listed rows before rounding.
                hj += qtxm.Hj;
                report.ListDicData.Add(dic);
                #endregion 

            }
            //小计
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return report;
        }

        /// <summary>
        /// 暂估价（材料暂估价）
        /// cq322 SH
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteClzg_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists the ListQtxmEx entries of DataType Clzg with quantity, unit price, amount and
            // the 规格, 采购方式 and 采购人 fields from DicData. This table adds no Hj total to DicData.
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Clzg))
            {
                #region 取得相应数据并加入list
                dic = new Dictionary<string, string>();
                dic.Add("Xh", qtxm.Xh);
                dic.Add("Bh", qtxm.Bh);
                dic.Add("Mc", qtxm.Mc);
                dic.Add("Gg", qtxm.DicData["Gg"]);
                dic.Add("Dw", qtxm.Dw);
                // The quantity goes through the same ConvertToJe formatter as the money columns.
                dic.Add("Sl", WriteCommon.ConvertToJe(qtxm.Sl.ToString()));
                dic.Add("Cgfs", qtxm.DicData["Cgfs"]);
                dic.Add("Cgr", qtxm.DicData["Cgr"]);
                dic.Add("Dj", WriteCommon.ConvertToJe(qtxm.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                report.ListDicData.Add(dic);
                #endregion 

            }
            return report;
        }

        /// <summary>
        /// 暂估价（专业工程暂估价）
        /// cq322 SH
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteZygczg_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists the ListQtxmEx entries of DataType Zygczg with their 采购 fields and amounts,
            // and sums the amounts into DicData["Hj"].
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal Hj=0;

            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Zygczg))
            {
                #region 取得相应数据并加入list
                dic = new Dictionary<string, string>();
                dic.Add("Xh", qtxm.Xh);
                dic.Add("Mc", qtxm.Mc);
                dic.Add("Cgfs", qtxm.DicData["Cgfs"]);
                dic.Add("Cgr", qtxm.DicData["Cgr"]);
                dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                Hj += qtxm.Hj;
                report.ListDicData.Add(dic);
                #endregion 

            }
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return report;
        }

        /// <summary>
        /// 计日工
        /// cq322 SH
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteJrg_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Builds the 计日工 table from the children of every ListQtxmEx entry of DataType Jrg.
            // Children are split into three sections by their Lb text: 人工, 材料 and 机械.
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            // The three category totals and the grand total are filled in a first pass, because
            // each section's header row, printed before its detail rows, already shows that
            // section's total.
            decimal Rgzj = 0;  //人工
            decimal Clzj = 0;  //材料
            decimal Jxzj = 0;  //机械
            decimal Hjzj = 0;  //总价
            // First pass, which only sums. A child whose Lb is none of the three labels counts
            // toward no total and, in the passes below, gets no row either.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Jrg))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData bchild in qtxm.Children)
                {
                    #region 取得相应数据并加入list
                    if (bchild.Lb == "人工")
                    {
                        Rgzj += bchild.Hj;
                        // Hjzj is added to in each branch and equals Rgzj + Clzj + Jxzj.
                        Hjzj += bchild.Hj;
                        
                    }
                    else if (bchild.Lb == "材料")
                    {
                        Clzj += bchild.Hj;
                        Hjzj += bchild.Hj;
                        
                    }
                    else if (bchild.Lb == "机械")
                    {
                        Jxzj += bchild.Hj;
                        Hjzj += bchild.Hj;
                    }
                    #endregion 
                }
            }
            #region 取得相应数据并加入list
            //一：人工

            dic = new Dictionary<string, string>();
            // Each section is written as a header row with the category total, then the detail
            // rows, then a subtotal row repeating the same total. For example, labor children of
            // 200 and 300 give a header of 500, two detail rows and a 人工小计 row of 500.
            dic.Add("Xh", "一");
            dic.Add("Mc", "人工");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Rgzj.ToString()));
            report.ListDicData.Add(dic);
            // Second pass over the same tree, keeping only labor children, in tree order across
            // all Jrg entries.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Jrg))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData bchild in qtxm.Children)
                {
                    if (bchild.Lb == "人工")
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", bchild.Xh);
                        dic.Add("Mc", bchild.Mc);
                        dic.Add("Dw", bchild.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(bchild.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(bchild.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(bchild.Hj.ToString()));
                        report.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            // The subtotal row puts its label in Xh, Mc and Dw alike, while its quantity and price
            // cells stay empty.
            dic.Add("Xh", "人工小计");
            dic.Add("Mc", "人工小计");
            dic.Add("Dw", "人工小计");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Rgzj.ToString()));
            report.ListDicData.Add(dic);
            //二：材料
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "二");
            dic.Add("Mc", "材料");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Clzj.ToString()));
            report.ListDicData.Add(dic);
            // Third pass over the same tree, keeping only material children.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Jrg))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData bchild in qtxm.Children)
                {
                    if (bchild.Lb == "材料")
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", bchild.Xh);
                        dic.Add("Mc", bchild.Mc);
                        dic.Add("Dw", bchild.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(bchild.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(bchild.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(bchild.Hj.ToString()));
                        report.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "材料小计");
            dic.Add("Mc", "材料小计");
            dic.Add("Dw", "材料小计");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Clzj.ToString()));
            report.ListDicData.Add(dic);
            //三：机械
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "三");
            dic.Add("Mc", "机械");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Jxzj.ToString()));
            report.ListDicData.Add(dic);
            // Fourth pass over the same tree, keeping only machinery children.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Jrg))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData bchild in qtxm.Children)
                {
                    if (bchild.Lb == "机械")
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", bchild.Xh);
                        dic.Add("Mc", bchild.Mc);
                        dic.Add("Dw", bchild.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(bchild.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(bchild.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(bchild.Hj.ToString()));
                        report.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "机械小计");
            dic.Add("Mc", "机械小计");
            dic.Add("Dw", "机械小计");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Jxzj.ToString()));
            report.ListDicData.Add(dic);
            #endregion 
            // The grand total is rounded to two places; the section totals in the rows are not.
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hjzj, 2).ToString()));
            return report;
        }

        /// <summary>
        /// 总承包服务费
        /// cq322 SH  
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteZcbfwf_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists the ListQtxmEx entries of DataType Zcbfwf with project value, service content,
            // rate and amount, and sums the amounts into DicData["Hj"].
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            decimal Hj=0;
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Zcbfwf))
            {
                #region 取得相应数据并加入list
                dic = new Dictionary<string, string>();
                dic.Add("Xh", qtxm.Xh);
                dic.Add("Mc", qtxm.Mc);
                // The project value comes from DicData["Xmjz"] and goes through the money
                // formatter. The rate goes through ConvertToFl instead.
                dic.Add("Xmjz", WriteCommon.ConvertToJe(qtxm.DicData["Xmjz"].ToString()));
                dic.Add("Fwnr", qtxm.DicData["Fwnr"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(qtxm.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                Hj += qtxm.Hj;
                report.ListDicData.Add(dic);
                #endregion 

            }
            //小计
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return report;
        }
        /// <summary>
        /// 规费及社会保险费用表
        /// GF_TB。SH,投标书中
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteGfSj_TB_SH(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Builds the 规费 and 税金 table from gc.ListGfsj. The table has a "1 规费" header row, one
            // row per non-tax entry, and a row numbered "2" for each tax entry.
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc);
            report.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            report.ListData = new List<string>();
            // Summed in a separate first pass because the "1 规费" row, which shows this sum, is
            // added before the entries it covers.
            decimal Hj = 0;//此表中除税金外的费用合计
            decimal Sj = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListGfsj)
            {
                // An entry is treated as tax only when its Fylb is exactly "税金"; every other entry
                // counts as a fee.
                if (qtxm.Fylb != "税金")
                {
                    Hj += qtxm.Hj;
                }

            }
            #region 取得相应数据并加入list
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "1");
            dic.Add("Mc", "规费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(Hj.ToString()));
            report.ListDicData.Add(dic);
            // Second pass, run in list order. A tax entry that comes before some fees produces its
            // "2" row among the fee rows.
            foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListGfsj)
            {
                dic = new Dictionary<string, string>();
                if (qtxm.Fylb != "税金")
                {
                    // Fee rows are numbered under section 1 by prefixing their own Xh, so Xh "3"
                    // becomes "1.3".
                    dic.Add("Xh", "1." + qtxm.Xh);
                    dic.Add("Mc", qtxm.Mc);
                    dic.Add("Jsjc", qtxm.DicData["Jsjc"]);
                    dic.Add("Fl", WriteCommon.ConvertToFl(qtxm.Fl.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                }
                else
                {
                    dic.Add("Xh", "2");
                    dic.Add("Mc", qtxm.Mc);
                    dic.Add("Jsjc", qtxm.DicData["Jsjc"]);
                    dic.Add("Fl", WriteCommon.ConvertToFl(qtxm.Fl.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                }

                // Sj adds every entry, tax included. With fees 100 and 50 and tax 15, the "1 规费"
                // row shows 150 while DicData["Hj"] is 165.
                Sj += qtxm.Hj;
                report.ListDicData.Add(dic);
            }
            #endregion
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Sj,2).ToString()));
            return report;
        }

        #region 重庆322
        /// <summary>
        /// 建设项目总价表（封面）（AJZJB)
        /// cq322
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteXmhz_CQ322(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Runs on xm.gGcList before the method reads Level and Children from its items.
            DataBaseInterFace.DataCommon.SetRelation(xm.gGcList, 0);
            List<ReportData> ReportList = new List<ReportData>();
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal Zzj = 0;//直接费
            decimal Zgj = 0;//暂估价
            decimal Aqwmf = 0;//安全文明费
            decimal Gf = 0;//规费
            // Serial number for the output rows, counting only the top-level items that are
            // written.
            int indexNum = 1;//序号

            // With no Lb 2 items there are no rows, and all four totals stay 0.
            if (xm.gGcList.Where(p => p.Lb == 2).Count() > 0)
            {
                // Only the Lb 2 items at the smallest Level get a row. Deeper Lb 2 items are
                // reached only through getDwgc.
                int firstLevel = xm.gGcList.Where(p => p.Lb == 2).Min(p => p.Level);
                foreach(DataBaseInterFace.Model.Dwgc gc in xm.gGcList.Where(p => p.Lb == 2 && p.Level == firstLevel))
                {
                    List<DataBaseInterFace.Model.Dwgc> ListDwgc = new List<DataBaseInterFace.Model.Dwgc>();
                    // Collects every Lb 3 item below this one, at any depth, and the loop below
                    // adds up their 暂估价 figures.
                    getDwgc(ListDwgc, gc);
                    decimal gcZgj = 0;
                    decimal gcGdhj = 0;
                    foreach (DataBaseInterFace.Model.Dwgc dwgc in ListDwgc)
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData qtxm in dwgc.ListQtxm)//暂估价
                        {
                            // The 专业工程暂估价 entry is found by its Mc text, and every matching entry
                            // in every collected item is added.
                            if (qtxm.Mc == "专业工程暂估价")
                            {
                                gcZgj += qtxm.Hj;
                            }
                        }
                        foreach (DataBaseInterFace.Model.QingBiaoData qtxm in dwgc.ListDwhz)//固定类合计
                        {
                            // Entries with Fylb "1100" add their DicData["Zgj"], with an empty
                            // string read as 0. Convert.ToDecimal throws on other text that is not
                            // a number.
                            if (qtxm.Fylb == "1100")
                            {
                                gcGdhj += Convert.ToDecimal(qtxm.DicData["Zgj"] == "" ? "0" : qtxm.DicData["Zgj"]);
                            }
                        }
                    }
                    #region 子项工程填值
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (indexNum++).ToString());            //序号
                    dic.Add("Mc", gc.Mc);                   //名称
                    dic.Add("Zzj", WriteCommon.ConvertToJe(gc.Zzj.ToString()));          //直接费
                    // The row's 暂估价 is the two sums together. For example, 专业工程暂估价 amounts of 10
                    // and 20 across two Lb 3 items, plus a "1100" Zgj of 5, give 35.
                    dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcZgj + gcGdhj, 2).ToString()));          //暂估价
                    // The row shows the raw Aqwmf and Gf strings as formatted, while the totals
                    // below read an empty string as 0.
                    dic.Add("Aqwmf", WriteCommon.ConvertToJe(gc.DicData["Aqwmf"]));          //安全文明费
                    dic.Add("Gf", WriteCommon.ConvertToJe(gc.DicData["Gf"]));          //规费
                    report.ListDicData.Add(dic);
                    #endregion

                    #region 总合计
                    Zzj += gc.Zzj;
                    // These totals add the unrounded per-project values and are rounded only once,
                    // when they are written to DicData.
                    Zgj += gcZgj + gcGdhj;
                    Aqwmf += Convert.ToDecimal(gc.DicData["Aqwmf"] == "" ? "0" : gc.DicData["Aqwmf"]);
                    Gf += Convert.ToDecimal(gc.DicData["Gf"] == "" ? "0" : gc.DicData["Gf"]);
                    #endregion
                }
                

            }
            // The column totals and the project title go in DicData. The single report is wrapped
            // in a list to match the return type.
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zzj, 2).ToString()));
            report.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgj, 2).ToString()));
            report.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Aqwmf, 2).ToString()));
            report.DicData.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Gf, 2).ToString()));
            report.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            ReportList.Add(report);
            return ReportList;
        }
        /// <summary>
        /// Walks the Children of dxgc depth first. It appends each Lb 3 node to dwgclist and does
        /// not descend into it, and it recurses into any other node. For example, A → (B → C(Lb 3),
        /// D(Lb 3)) adds C then D. The list passed in is filled in place and returned.
        /// </summary>
        public static List<DataBaseInterFace.Model.Dwgc> getDwgc(List<DataBaseInterFace.Model.Dwgc> dwgclist,DataBaseInterFace.Model.Dwgc dxgc)
        {
            foreach (DataBaseInterFace.Model.Dwgc itemgc in dxgc.Children)
            {
                // Lb 3 ends the descent, so any Lb 3 item nested under another Lb 3 item is not
                // collected.
                if (itemgc.Lb == 3)
                {
                    dwgclist.Add(itemgc);
                }
                else
                {
                    getDwgc(dwgclist, itemgc);
                }
            }
            return dwgclist;
        }
        /// <summary>
        /// 单项工程材料暂估价汇总表（单项工程MC: AJZJB)
        /// cq322
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteDxhz_CQ322(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Writes one row per Lb 3 item in the flat xm.gGcList, in list order and without
            // regard to nesting, with the same columns and totals as WriteXmhz_CQ322.
            List<ReportData> ReportList = new List<ReportData>();
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int indexNum = 1;//序号
            decimal Zzj = 0;//直接费
            decimal Zgj = 0;//暂估价
            decimal Aqwmf = 0;//安全文明费
            decimal Gf = 0;//规费
            foreach (DataBaseInterFace.Model.Dwgc gc in xm.gGcList.Where(s => s.Lb == 3))
            {
                decimal gcZgj = 0;//暂估价
                decimal gdhjGcZgj = 0;//固定合计暂估价
                foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListQtxm)//暂估价
                {
                    if (qtxm.Mc == "专业工程暂估价")
                    {
                        // This is an assignment, not a running sum, so if several entries are
                        // named 专业工程暂估价 only the last one's amount is kept. For example, 10 then
                        // 20 gives 20.
                        gcZgj = qtxm.Hj;
                    }
                }
                foreach (DataBaseInterFace.Model.QingBiaoData qtxm in gc.ListDwhz)//固定类合计
                {
                    if (qtxm.Fylb == "1100")
                    {
                        // The same last-match rule applies to the "1100" entries; an empty Zgj
                        // string is read as 0.
                        gdhjGcZgj = Convert.ToDecimal(qtxm.DicData["Zgj"] == "" ? "0" : qtxm.DicData["Zgj"]);
                    }
                }

                #region 子项工程填值
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (indexNum++).ToString());            //序号
                dic.Add("Mc", gc.Mc);                   //名称
                dic.Add("Zzj", WriteCommon.ConvertToJe(gc.Zzj.ToString()));          //直接费
                // The row's 暂估价 is the kept 专业工程暂估价 amount plus the kept "1100" Zgj value, rounded
                // to two places.
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcZgj + gdhjGcZgj, 2).ToString()));          //暂估价
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(gc.DicData["Aqwmf"]));          //安全文明费
                dic.Add("Gf", WriteCommon.ConvertToJe(gc.DicData["Gf"]));          //规费
                report.ListDicData.Add(dic);
                #endregion

                #region 总合计
                Zzj += gc.Zzj;
                Zgj += gcZgj + gdhjGcZgj;
                // An empty Aqwmf or Gf string counts as 0 in the totals, but the row above passes
                // the raw string to ConvertToJe.
                Aqwmf += Convert.ToDecimal(gc.DicData["Aqwmf"] == "" ? "0" : gc.DicData["Aqwmf"]);
                Gf += Convert.ToDecimal(gc.DicData["Gf"] == "" ? "0" : gc.DicData["Gf"]);
                #endregion
            }
            // The totals are rounded to two places only here, after all rows have been added.
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zzj, 2).ToString()));
            report.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgj, 2).ToString()));
            report.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Aqwmf, 2).ToString()));
            report.DicData.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Gf, 2).ToString()));
            report.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            ReportList.Add(report);
            return ReportList;
        }
        #endregion
    }
}
