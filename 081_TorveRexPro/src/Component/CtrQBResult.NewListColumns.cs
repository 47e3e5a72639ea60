/*
 * Builds the grid layout for one category of the checking results. Given a category string and the
 * target DSkinGridList, GetNewQBListColumn picks a fixed set of columns and sizes each one as a
 * fraction of the grid's current width. It pairs those columns with the matching collection held
 * in GlobalQingBiao.gDate and returns both together in a QBItemResult, so the caller gets the
 * columns and the data in one call. gridList.Width is read when the method runs, so a later resize
 * is only reflected by calling it again.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.Pro.Sign;
using Alvorio.QB;
using AlvorioWinLib.Common.Common;
using TalreNex;
using Alvorio.WinControls;
using DSkin.Colorful;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult : DSkinUserControl
    {
        /// <summary>
        /// 根据类型，设置datasource值
        /// </summary>
        public virtual QBItemResult GetNewQBListColumn(string value, DSkinGridList gridList)
        {
            QBItemResult myResult = new QBItemResult() { };
            // If value matches none of the category strings below, the result carries this bare
            // object as its data source, with an empty column list, rather than null.
            object dataSource = new object();
            // Columns are collected in the order they are added, and that order is handed to the
            // caller unchanged.
            List<DSkinGridListColumn> listTemp = new List<DSkinGridListColumn>();
            // The == comparison is exact and case-sensitive, so value must equal one of these
            // literals character for character.
            if (value == "清标报告")
            {
                // Each width is the grid width times a fraction, rounded to the nearest integer by
                // Convert.ToInt32, with halves going to the even neighbour. For a 1000-pixel grid
                // these seven columns come to 150+150+150+150+200+100+99 = 999.
                listTemp.Add(GetColumn("category", "规则分类", Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("recordcount", "数据量",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("doubtcount", "疑似问题项",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("problem", "问题描述",Convert.ToInt32(gridList.Width * 0.2)));
                listTemp.Add(GetColumn("remark", "结果定性",Convert.ToInt32(gridList.Width * 0.1)));
                // The last column takes one pixel less than its share. The fractions in this
                // branch sum to 1.0, so the total falls one pixel short of the grid width.
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width*0.1 - 1)));          
                // The data source is read from DicQDDataErrors under the same string as the
                // category, so an entry for this name must already be there before the call.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["清标报告"];
            }
            else if (value == "清单缺漏")
            {
                // These fractions are 0.14+0.14+0.12+0.2+0.1+0.2+0.1 = 1.0, again with one pixel
                // taken off the last column.
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.14)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.14)));             
                listTemp.Add(GetColumn("state", "检测结果",Convert.ToInt32(gridList.Width * 0.12)));
                listTemp.Add(GetColumn("error_messages", "具体问题", Convert.ToInt32(gridList.Width * 0.2)));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("basis", "依据原文", Convert.ToInt32(gridList.Width * 0.2)));
                // This column passes two further arguments to GetColumn, true and a label text,
                // which the plain columns above do not.
                listTemp.Add(GetColumn("solution", "检查依据",Convert.ToInt32(gridList.Width * 0.1-1),true,"检查依据"));             
                // This category binds a list held directly on gDate instead of a DicQDDataErrors
                // entry.
                dataSource = GlobalQingBiao.gDate.listQDTBQingDan;
            }
            else if (value == "清单不完整")
            {
                // These fractions are 0.1+0.15+0.15+0.1+0.13+0.1+0.17+0.1 = 1.0, with the last
                // column one pixel short.
                listTemp.Add(GetColumn("bd_section_code", "标段编号",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("error_count", "错漏项数",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("state", "检测结果",Convert.ToInt32(gridList.Width * 0.13)));
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("problem", "问题描述",Convert.ToInt32(gridList.Width * 0.17)));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.1-1)));
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["清单不完整"];
            }
            else if (value == "拆分合并项")
            {
                listTemp.Add(GetColumn("bd_section_code", "标段编号",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("op_type", "状态", Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("code_new", "新项目特征编号", Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("solution", "检查依据",Convert.ToInt32(gridList.Width * 0.1 - 1)));
                // Like the missing-items branch, this one binds a list on gDate directly rather
                // than a keyed entry.
                dataSource = GlobalQingBiao.gDate.listQDCsXmQingDan;
            }
            else if (value == "投标漏项识别")
            {              
                // These fractions also total 1.0, but no pixel is taken off the last column, so on
                // a 1000-pixel grid the widths add up to exactly 1000.
                listTemp.Add(GetColumn("bd_section_code", "标段编号",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.15)));              
                listTemp.Add(GetColumn("error_messages", "错误信息",Convert.ToInt32(gridList.Width * 0.2)));
                listTemp.Add(GetColumn("state", "检测结果",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("problem", "问题描述",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.1)));
                // The data source is again a keyed lookup, using this category's name.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["投标漏项识别"];
            }
            else if (value == "招标主要指标检查")
            {     
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.14)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.14)));
                listTemp.Add(GetColumn("state", "检测结果",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("error_messages", "错误信息", Convert.ToInt32(gridList.Width * 0.1)));              
                // Both the problem column here and the basis column two lines down pass true and
                // the label 查看 to GetColumn.
                listTemp.Add(GetColumn("problem", "问题描述",Convert.ToInt32(gridList.Width * 0.1),true,"查看"));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.2)));
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width * 0.12),true,"查看"));
                listTemp.Add(GetColumn("solution", "检查依据",Convert.ToInt32(gridList.Width * 0.1 - 1)));                             
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["招标主要指标检查"];
            }
            else if (value == "其他检测")
            {
                // These fractions total 1.0 with nothing subtracted from the last column, and
                // remark gets the widest share at 0.3.
                listTemp.Add(GetColumn("category", "规则分类",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("title", "规则标题",Convert.ToInt32(gridList.Width * 0.15)));
                listTemp.Add(GetColumn("state", "检测结果",Convert.ToInt32(gridList.Width * 0.1)));             
                listTemp.Add(GetColumn("error_messages", "报错信息",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("remark", "备注",Convert.ToInt32(gridList.Width * 0.3)));
                listTemp.Add(GetColumn("basis", "依据原文",Convert.ToInt32(gridList.Width * 0.1)));
                listTemp.Add(GetColumn("solution", "检查依据",Convert.ToInt32(gridList.Width * 0.1)));
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["其他检测"];
            }
            // Both fields are set on every path, including when value matched no branch.
            myResult.dataSource = dataSource;
            myResult.listColumn = listTemp;
            return myResult;
        }
    }
}
