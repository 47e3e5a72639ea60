/*
 * Fills in cost subtotals on a project's measure-item rows before a PDF table is produced. For
 * each unit in the project's list whose Lb is not 2, a backward pass writes onto each top-level
 * gga row the summed Rgf, Clf, Jxf, Glf and Lr of the csxm rows beneath it. A forward pass then
 * adds up the top-level gga rows, and the sums, including Hj, go onto a summary row. getGcHeji
 * supplies that row, inserting a placeholder at the front of the list when none exists.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using PdfExport;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Implements IPdfDataPreparer, so its only public entry point is InitDataBeforePdf, which
    /// changes the rows of the given XmData in place.
    /// </summary>
    public class Pdf_shandongsjk22 : IPdfDataPreparer
    {
        /// <summary>
        /// 送电线路第1类单位工程文件用表（累加用）.pdf
        /// </summary>
        public void InitDataBeforePdf(XmData xm)
        {
            foreach (DataBaseInterFace.Model.Dwgc dwgc in xm.gGcList)
            {
                // Units with Lb equal to 2 are skipped entirely and keep their rows as they are.
                if (dwgc.Lb != 2)
                {
                    // The level of the first gga row sets which group rows count as top-level.
                    // Without any gga row, this Dwgc gets no totals and no summary row.
                    QingBiaoData gc = dwgc.ListCsxm.FirstOrDefault(s => s.DataType == EnumDataType.gga);
                    if (gc != null)
                    {
                        int level = gc.Level;
                        decimal hejiRgf = 0;
                        decimal hejiClf = 0;
                        decimal hejiJxf = 0;
                        decimal hejiGlf = 0;
                        decimal hejiLr = 0;
                        decimal hejiHj = 0;
                        // Walking from the end means each csxm row is counted before the gga
                        // header above it is reached. For example, with rows [gga A, csxm 10, csxm
                        // 5, gga B, csxm 7], B gets 7, the totals reset, then A gets 15.
                        for (int i = dwgc.ListCsxm.Count - 1; i >= 0; i--)
                        {
                            QingBiaoData info = dwgc.ListCsxm[i];
                            // Gga rows at deeper levels are passed over, so csxm rows under them
                            // roll up into the nearest top-level header above.
                            if (info.DataType == EnumDataType.gga && info.Level == level)
                            {
                                // No Hj argument is passed, so the default -1 keeps this pass from
                                // writing Hj on the header rows.
                                SetQingBiaoData(info, hejiRgf, hejiClf, hejiJxf, hejiGlf, hejiLr);
                                //重置
                                hejiRgf = 0;
                                hejiClf = 0;
                                hejiJxf = 0;
                                hejiGlf = 0;
                                hejiLr = 0;
                                hejiHj = 0;
                            }
                            // Any csxm rows above the first top-level header are summed but never
                            // written, because the reset after the loop discards them.
                            if (info.DataType == EnumDataType.csxm)
                            {
                                hejiRgf += info.Rgf;
                                hejiClf += info.Clf;
                                hejiJxf += info.Jxf;
                                hejiGlf += info.Glf;
                                hejiLr += info.Lr;
                                hejiHj += info.Hj;
                            }
                        }
                        //重置
                        hejiRgf = 0;
                        hejiClf = 0;
                        hejiJxf = 0;
                        hejiGlf = 0;
                        hejiLr = 0;
                        hejiHj = 0;
                        //改成只累加一级的合价，其余统一计算
                        foreach (QingBiaoData info in dwgc.ListCsxm)
                        {
                            // Only top-level headers are summed, so deeper gga rows do not add to
                            // the grand total a second time.
                            if (info.DataType == EnumDataType.gga && info.Level == level)
                            {
                                hejiRgf += info.Rgf;
                                hejiClf += info.Clf;
                                hejiJxf += info.Jxf;
                                hejiGlf += info.Glf;
                                hejiLr += info.Lr;
                                hejiHj += info.Hj;
                            }
                        }

                        // A newly inserted summary row sits at index 0; it is not part of this
                        // loop, which has already finished.
                        QingBiaoData gcHeji = getGcHeji(dwgc);
                        SetQingBiaoData(gcHeji, hejiRgf, hejiClf, hejiJxf, hejiGlf, hejiLr, hejiHj);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each amount twice, as text in DicData and as a decimal in DicDecData, so both
        /// dictionaries hold the same figures. A hejiHj of -1 leaves the Hj entries untouched.
        /// </summary>
        private void SetQingBiaoData(QingBiaoData m, decimal hejiRgf, decimal hejiClf, decimal hejiJxf, decimal hejiGlf, decimal hejiLr, decimal hejiHj = -1)
        {
            m.DicData[EnumFieldName.Rgf.ToString()] = hejiRgf.ToString();
            m.DicData[EnumFieldName.Clf.ToString()] = hejiClf.ToString();
            m.DicData[EnumFieldName.Jxf.ToString()] = hejiJxf.ToString();
            m.DicData[EnumFieldName.Glf.ToString()] = hejiGlf.ToString();
            m.DicData[EnumFieldName.Lr.ToString()] = hejiLr.ToString();

            m.DicDecData[EnumFieldName.Rgf.ToString()] = hejiRgf;
            m.DicDecData[EnumFieldName.Clf.ToString()] = hejiClf;
            m.DicDecData[EnumFieldName.Jxf.ToString()] = hejiJxf;
            m.DicDecData[EnumFieldName.Glf.ToString()] = hejiGlf;
            m.DicDecData[EnumFieldName.Lr.ToString()] = hejiLr;
            if (hejiHj != -1)
            {
                m.DicData[EnumFieldName.Hj.ToString()] = hejiHj.ToString();
                m.DicDecData[EnumFieldName.Hj.ToString()] = hejiHj;
            }
        }

        /// <summary>
        /// 获取单位工程的合计
        /// </summary>
        private QingBiaoData getGcHeji(DataBaseInterFace.Model.Dwgc m)
        {
            // The summary row is the first row that has the "序-名称" key, whatever its DataType.
            QingBiaoData ts = m.ListCsxm.FirstOrDefault(s => s.DicData.ContainsKey("序-名称"));
            //没有合计信息的话，就构造一个
            if (ts == null)
            {
                // The placeholder fills its cost columns with a dash. SetQingBiaoData then
                // overwrites Rgf through Lr and Hj in both dictionaries.
                ts = new QingBiaoData();
                ts.DataType = EnumDataType.gga;
                ts.DicData["序-名称"] = "";
                ts.DicData["序-单位"] = "工程";   
                ts.DicData["序-数量"] = "";
                ts.DicData["序-工程或费用名称"] = "";
                ts.DicData["序-装置性材料综合名称"] = "";
                ts.DicData["序-安装工程名称"] = "";
                ts.DicData["序-调整系数"] = "";
                ts.DicData["序-计算基础金额"] = "—";
                ts.DicData["序-编号"] = "—";
                ts.DicData["Hj"] = "—";
                ts.DicData["序-定额编号"] = "—";

                ts.DicData["Rgf"] = "—";
                ts.DicData["Clf"] = "—";
                ts.DicData["Jxf"] = "—";
                ts.DicData["Glf"] = "—";
                ts.DicData["Lr"] = "—";

                // Inserting at the front changes ListCsxm, so later readers see the summary row
                // first.
                m.ListCsxm.Insert(0, ts);
            }

            return ts;
        }
    }
}
