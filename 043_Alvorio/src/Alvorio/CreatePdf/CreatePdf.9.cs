/*
 * Turns text field expressions into lists of QingBiaoData and writes a report chapter's loose
 * cells into a PDF. ResolveDataList reads each expression according to the runtime type of the
 * source object it gets. It calls itself for ';'-joined expressions and for the 固定方法 form.
 * FillReportChapter adds the chapter, then resolves each write cell's value and draws it inside
 * one text block. It stops at the first cell whose value resolves to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using PdfWriting;
using App.Reporting;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 生成PDF报表
    /// </summary>
    public partial class CreatePdf : ICreatePdf,IInit
    {
        /// <summary>
        /// Used only to record expressions that throw while being resolved.
        /// </summary>
        private ClassLog logger;
        /// <summary>
        /// Supplies the filter functions and the list and child lookups used by the expression
        /// forms.
        /// </summary>
        private DataCommon dataCommon;
        /// <summary>
        /// Resolves strField against m, choosing the form from the prefix and from m's type. It
        /// returns null when resolving throws, and an empty list when m matches no known type,
        /// including when m is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<QingBiaoData> ResolveDataList(object m, string strField, object xiangmu = null)
        {
            try
            {
                // Example: "a,b,c;d,e,f;" resolves two parts and joins them; the empty last part
                // is skipped. Recursive calls do not pass xiangmu, and a part that returns null
                // makes AddRange throw, so the whole call returns null.
                if (strField.Contains(';'))
                {
                    var re = new List<QingBiaoData>();
                    foreach (var str in strField.Split(';'))
                    {
                        if (str.Length > 0)
                        {
                            re.AddRange(ResolveDataList(m, str));
                        }
                    }
                    return re;
                }
                if (strField.StartsWithEx("固定方法,"))
                {
                    int funNo = strField.IndexOf(',');
                    // methodName is the text before the first comma, and the rest is used twice:
                    // resolved as an expression and split into fsp for extra arguments.
                    string methodName = strField.Substring(0, funNo);
                    strField = strField.Substring(funNo + 1);
                    var fsp = strField.Split(',');
                    // Without an explicit context, m becomes the context only if it is XmData or
                    // ReportData; otherwise the inner resolve gets null and yields an empty list.
                    if (xiangmu == null)
                    {
                        if (m is XmData || m is ReportData)
                            xiangmu = m;
                    }
                    var r = ResolveDataList(xiangmu, strField);
                    var re = new List<QingBiaoData>();
                    if (methodName == "JQtData")
                    {

                        // Invoke with a null target calls a static method; this branch reads
                        // fsp[1] and fsp[2].
                        re = (List<QingBiaoData>)typeof(ConfigPdfFuns).GetMethod(methodName).Invoke(null, new object[] { xiangmu, r, fsp[1], fsp[2] });

                    }
                    else
                    {
                        // This branch reads fsp[3], so the rest needs at least four comma parts,
                        // else the index throws and the catch returns null; m is null here unless
                        // it is a QingBiaoData.
                        re = (List<QingBiaoData>)typeof(ConfigPdfFuns).GetMethod(methodName).Invoke(null, new object[] { r, m as QingBiaoData, fsp[3] });

                    }
                    return re;
                }
                if (m is XmData)
                {
                    var re = new List<QingBiaoData>();
                    string[] fsps = strField.Split(',');
                    // An empty second part returns the item's own QtxxList instance, not a
                    // filtered copy; the first part is not used.
                    if (string.IsNullOrEmpty(fsps[1]))
                        re = (m as XmData).QtxxList;
                    else
                    { 
                    var filterFun = dataCommon.GetFilterFun(fsps[1], fsps[2]);
                    re = (m as XmData).QtxxList.Where(d => filterFun(d)).ToList();
                    }
                    return re;
                }
                if (m is ReportData)
                {
                    var fsp2 = strField.Split(',');
                    // The fourth part is optional and defaults to an empty string.
                    var r = dataCommon.GetDataList_ListName(m as ReportData, fsp2[0], fsp2[1], fsp2[2], fsp2.Length == 4 ? fsp2[3] : "");
                    return r;
                }
                if (m is QingBiaoData)
                {
                    if (strField == "本节点" || strField.StartsWithEx("本节点,"))
                        return new List<QingBiaoData>() { m as QingBiaoData };
                    if (strField.StartsWithEx("父节点,"))
                    {
                        //添加过滤器
                        var fsp = strField.Split(',');
                        var filterFun = dataCommon.GetFilterFun(fsp[1], fsp[2]);
                        // Applies the filter to the node itself, so the result has zero or one
                        // element.
                        var r = new List<QingBiaoData>() { m as QingBiaoData }.Where(d => filterFun(d)).ToList();
                        return r;
                    }
                        var fsp1 = strField.Split(',');
                    // Any other form reads its first three comma parts as a child lookup on the
                    // node.
                    var rr = dataCommon.GetChildList_Lambda(m as QingBiaoData, fsp1[0], fsp1[1], fsp1[2]);
                    return rr;
                }
                return new List<QingBiaoData>();
            }
            catch (Exception ex)
            {
                // Callers must treat null, which means failure, differently from an empty list,
                // which means no data.
                logger.WriteLog("配置表达式执行出错："+strField);
                logger.WriteLog(ex);
                return null;
            }
        }


        /// <summary>
        /// 写报告章节及对象以外的单元格值
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool FillReportChapter(XmData m, PrintReport s, PdfReportWriter writerex)
        {
            //设置页数
            writerex.setPage(1);

            //写章节、2级标题
            var chapter = writerex.CreateChapter(s.ReportChapter, true);
            writerex.PdfDocument.Add(chapter);
            //写单元格和报告具体名字，对象以外的单元格依次顺序，只写值
            var cb = writerex.Writer.DirectContent;
            // Every cell is drawn between BeginText and EndText; a break still reaches EndText.
            cb.BeginText();
            var flag = true;
            // One position object is shared by all cells and passed to each DrawCell.
            PositionInfo dt = new PositionInfo(writerex);
            foreach (var writeCell in s.WriteCells)
            {
                var v = ResolveCellValue2(m, writeCell);
                if(v == null)
                {
                    // Cells drawn before this one stay on the page, and the method returns false.
                    flag = false;
                    break;
                }

                #region 动态表尾
                //替换表现形式
                if (writeCell.GetAttributes().ContainsKey("表尾切换长度") && writeCell.GetAttributes().ContainsKey("表尾相对应表头")) 
                {
                    // Each attribute holds ';'-separated options: the first is the default and the
                    // second applies when the value is longer than 表尾切换长度. Example: length 10,
                    // names "A;B", a 12-character value picks B. The chosen entry is written back
                    // over the list, and 表尾相对应专业 and 字体 must also be present.
                    string[] names = writeCell.GetAttributes()["表尾相对应表头"].Split(';');
                    string[] specialtys = writeCell.GetAttributes()["表尾相对应专业"].Split(';');
                    string[] fonts = writeCell.GetAttributes()["字体"].Split(';');
                    // int.Parse throws on a non-integer length, and nothing here catches it.
                    int glHead = int.Parse(writeCell.GetAttributes()["表尾切换长度"]);
                    writeCell.GetAttributes()["表尾相对应表头"] = names[0];
                    writeCell.GetAttributes()["表尾相对应专业"] = specialtys[0];
                    writeCell.GetAttributes()["字体"] = fonts[0];
                    if (v.Length > glHead)
                    {

                        if (names.Count() > 1)
                        {
                            writeCell.GetAttributes()["表尾相对应表头"] = names[1];
                        }
                        if (specialtys.Count() > 1)
                        {
                            writeCell.GetAttributes()["表尾相对应专业"] = specialtys[1];
                        }
                        if (fonts.Count() > 1)
                        {
                            writeCell.GetAttributes()["字体"] = fonts[1];
                        }
                    }
                }
                #endregion

                // The font is built after the switch, so the chosen 字体 applies; if it is null, the
                // font set earlier on cb stays in effect.
                var fi = CreateFont(writerex, writeCell, "字体");
                if (fi != null)
                {
                    cb.SetFontAndSize(fi.BaseFont, fi.Size);
                }
                DrawCell(cb, writeCell, v, dt,writerex,fi);
            }
            cb.EndText();
            return flag;
        }
    }
}
