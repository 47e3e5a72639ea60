/*
 * After base delayed initialisation, records with Lb 3 take a copy of their parent's TypeC entries
 * in place of their own. If any copied entry is the environmental-facility fee marked "是", rows of
 * ListRcjhzMx whose RcjId starts with "1.5.1" become new Pscl entries. Otherwise each
 * ChengBaoRenCeCl entry becomes one instead. ChengBaoRenCeCl entries are also linked to summary
 * rows by RcjId, and every new Pscl entry is appended to ListQtxmEx at the end.
 */
using DataBaseInterFace.Model;
using AlvorioFrm.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AlvorioFrm.Interface;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Logic;



namespace Alvorio.ImportMem
{
    public  class Import_henanYDJC_anyang : Import
    {

        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

                // Runs after the base call, so anything the base prepares in ListQtxmEx or
                // ListRcjhzMx is already in place when TypeC entries are replaced.
                SetData5_1Ytsl(gc);
        }
        #region 特殊**
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetData5_1Ytsl(Dwgc k)
        {
            // Records with any other Lb value are left exactly as the base produced them.
            if (k.Lb == 3)
            {
                bool fy = false;
                // ToList takes a snapshot of the parent's TypeC entries before the record's own
                // list is changed.
                var listDatas = k.xmParent.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.TypeC).ToList();
                // Removing the record's existing TypeC entries first means the parent's set
                // replaces them rather than being added beside them.
                k.ListQtxmEx.RemoveAll(p => p.DataType == EnumDataType.TypeC);
                k.ListQtxmEx.AddRange(listDatas);
                foreach (var item in listDatas)
                {
                    // The loop stops at the first TypeC entry whose name and "是" flag both match,
                    // so fy only records whether such an entry exists.
                    if (item.DicData[nameof(QingBiaoData3_1.FYxmmc3_1)] == "环保设施费" && item.DicData[nameof(QingBiaoData3_1.SFQf3_1)] == "是")
                    {
                        fy = true;
                        break;
                    }
                }
                var listDataPscls = new List<QingBiaoData>();
                var dic = new Dictionary<string, QingBiaoData>();
                // For a repeated RcjId, dic keeps only the first row, but every matching row can
                // still produce a Pscl entry below.
                foreach (var item in k.ListRcjhzMx)
                {
                    if (!dic.ContainsKey(item.RcjId))
                    {
                        dic.Add(item.RcjId, item);
                    }
                    // In this branch Hj3_1 is copied as stored, and SFQf3_1 is always set to "否".
                    if (fy && item.RcjId.StartsWith("1.5.1"))
                    {
                        var dataTmp = new QingBiaoData();
                        dataTmp.DicData[nameof(QingBiaoData3_1.FYxmid3_1)] = item.RcjId;
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bh3_1)] = item.Bh;
                        dataTmp.DicData[nameof(QingBiaoData3_1.FYxmmc3_1)] = item.Mc;
                        dataTmp.DicData[nameof(QingBiaoData3_1.Unit3_1)] = item.Dw;
                        dataTmp.DicData[nameof(QingBiaoData3_1.GG3_1)] = item.Gg;
                        dataTmp.DicData[nameof(QingBiaoData3_1.Sl3_1)] = item.DicData[nameof(QingBiaoData3_1.Sl3_1)];
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bj3_1)] = item.DicData[nameof(QingBiaoData3_1.Bj3_1)];
                        dataTmp.DicData[nameof(QingBiaoData3_1.Hj3_1)] = item.DicData[nameof(QingBiaoData3_1.Hj3_1)];
                        dataTmp.DicData[nameof(QingBiaoData3_1.SFQf3_1)] = "否";
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bz3_1)] = item.Bz;
                        dataTmp.DataType = EnumDataType.Pscl;
                        listDataPscls.Add(dataTmp);
                    }
                }
                // ClRef is set only when a summary row with the same RcjId exists; otherwise it
                // keeps whatever value it had.
                foreach (var item in k.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenCeCl))
                {
                    if (dic.ContainsKey(item.RcjId))
                    {
                        item.ClRef = dic[item.RcjId];
                    }
                    
                    // Pscl entries come either from the "1.5.1" summary rows or from these
                    // entries, never from both, depending on fy.
                    if (!fy)
                    {
                        var dataTmp = new QingBiaoData();
                        dataTmp.DicData[nameof(QingBiaoData3_1.FYxmid3_1)] = item.RcjId;
                        // Bh3_1 takes the RcjId here, while the other branch uses the row's own
                        // Bh.
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bh3_1)] = item.RcjId;
                        dataTmp.DicData[nameof(QingBiaoData3_1.FYxmmc3_1)] = item.Mc;
                        dataTmp.DicData[nameof(QingBiaoData3_1.Unit3_1)] = item.Dw;
                        dataTmp.DicData[nameof(QingBiaoData3_1.GG3_1)] = item.Gg;
                        dataTmp.DicData[nameof(QingBiaoData3_1.Sl3_1)] = item.DicData[nameof(QingBiaoData3_1.Sl3_1)];
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bj3_1)] = item.DicData[nameof(QingBiaoData3_1.Bj3_1)];
                        decimal XTsl;
                        // A failed parse leaves XTsl at 0, so Hj3_1 becomes "0". For example, Sl
                        // 3.5 times Bj3_1 "12.345" gives 43.2075, which rounds to 43.21.
                        decimal.TryParse(item.DicData[nameof(QingBiaoData3_1.Bj3_1)], out XTsl);
                        dataTmp.DicData[nameof(QingBiaoData3_1.Hj3_1)] = Math.Round(item.Sl * XTsl, 2, MidpointRounding.AwayFromZero).ToString();
                        dataTmp.DicData[nameof(QingBiaoData3_1.SFQf3_1)] = "否";
                        dataTmp.DicData[nameof(QingBiaoData3_1.Bz3_1)] = item.Bz;
                        dataTmp.DataType = EnumDataType.Pscl;
                        listDataPscls.Add(dataTmp);
                    }
                }
                // The new entries go after the copied TypeC entries.
                if (listDataPscls.Count > 0)
                {
                    k.ListQtxmEx.AddRange(listDataPscls);
                }
            }
        }
        #endregion
    }

}
