/*
 * Computes cost totals for an imported project and its units, writes them into their DicData maps,
 * and then copies measure-item rates from a lookup list onto rows. The project-level InitDelayData
 * first loads that list into YjCsXxList and runs the base step. doXmData then sums the project's
 * own measure rows, rows from units of two GcType kinds, and summary rows into project keys. The
 * unit-level InitDelayData writes the same per-row totals for one unit, runs the base step, and
 * then lets doFlData copy matching rates onto the unit's measure rows. doFlData reads YjCsXxList,
 * so the project-level call must come first, because FirstOrDefault throws on a null list.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.Model.HistoryDataModel;
using protogen;

namespace Alvorio.ImportMem
{
    public partial class Import_shandongsjk20 : Import
    {
        /// <summary>
        /// Rate list filled by InitDelayData(XmData) and searched by doFlData for every qualifying
        /// measure row of each unit.
        /// </summary>
        List<AqwmsgfSgdfl> YjCsXxList;
        protected override void InitDelayData(XmData xm)
        {
            // Loaded before the base step and replaced on every project-level call, so the rate
            // lookups in doFlData use whatever list was loaded last.
            YjCsXxList = InitialGdFl();

            base.InitDelayData(xm);
            doXmData(xm);
            InitXmOther(xm);
        }
        /// <summary>
        /// 项目信息
        /// </summary>
        /// <param name="k"></param>
        void doXmData(XmData k)
        {
            // Running totals for the project; each starts at zero, so a project with no matching
            // rows still gets "0" stored under every key below.
            decimal AllAnQuanJingFeiHeJi = 0;
            decimal AllQiTaAnQuanJingFeiHeJi = 0;
            decimal AllSheShiJianSheRenYuanSuJiang = 0;
            decimal AllShuiWeiShiJianChongZhiHeJi = 0;
            decimal AllGongChengLei_BiaoZhu = 0;
            decimal AllGongChengLei_JingNei = 0;
            decimal AllGongChengLei_JingWai = 0;
            decimal AllGongChengLei_JinRuanWeiJian = 0;
            decimal AllZiZhuBenGongRenGongCaiLeiBieHeJi = 0;
            decimal AllZiZhuBenGongRenGongLeiBieHeJi = 0;
            decimal AllZiZhuBenGongRenGongCsxmHeJi = 0;


            // Only rows with a nonzero Hj, IntA2 of 1 or 3, and Not选项_数据 set count; doDelayData
            // applies the same filter per unit.
            foreach (QingBiaoData data in k.xmdw.ListCsxm.Where(p => p.Hj != 0 && (p.IntA2 == 1 || p.IntA2 == 3) && p.Not选项_数据)) {
                decimal IntA2_1 = data.Hj;
                // Nine fields are read from each row through dataFun.Str2Decimal, and they feed
                // eight of the totals.
                decimal oChooseData_2 = dataFun.Str2Decimal(data.DicData["U9CF74BCFE"]);
                decimal oChooseData_3 = dataFun.Str2Decimal(data.DicData["U6028AF3FD0BD7567"]);
                decimal oChooseData_5 = dataFun.Str2Decimal(data.DicData["U7DBC5204"]);
                decimal IntA5 = dataFun.Str2Decimal(data.DicData["U534E50C37CFB3B80"]);
                decimal IntA4 = dataFun.Str2Decimal(data.DicData["U7EA7522B"]);
                decimal IntA1 = dataFun.Str2Decimal(data.DicData["U5DE5503C9762"]);
                decimal IntA3 = dataFun.Str2Decimal(data.DicData["U89C54E1565B9"]);
                decimal oChooseData_1 = dataFun.Str2Decimal(data.DicData["U5C0F577155E64E1D80A10CE9A9"]);
                decimal oChooseData_4 = dataFun.Str2Decimal(data.DicData["U52B359217A0E4E1D80A10CE9A9"]);

                // The first three totals treat the row value as a percentage of Hj: an Hj of 2000
                // with a value of 1.5 adds 2000 * 1.5 / 100 = 30.
                AllAnQuanJingFeiHeJi += IntA2_1 * oChooseData_2 / 100;
                AllQiTaAnQuanJingFeiHeJi += IntA2_1* oChooseData_3 / 100;
                AllSheShiJianSheRenYuanSuJiang += IntA2_1* oChooseData_5 / 100;
                // The next five totals multiply a row value by the shared multiplier
                // oChooseData_4, so a row whose multiplier is 0 adds nothing to any of them; a
                // value of 12 with a multiplier of 3 adds 36.
                AllShuiWeiShiJianChongZhiHeJi += IntA5 * oChooseData_4;
                AllGongChengLei_BiaoZhu += IntA4 * oChooseData_4;
                AllGongChengLei_JingNei += IntA1 * oChooseData_4;
                AllGongChengLei_JingWai += IntA3 * oChooseData_4;
                AllGongChengLei_JinRuanWeiJian += oChooseData_1 * oChooseData_4;
                // This total sums Hj itself and has no counterpart in doDelayData.
                AllZiZhuBenGongRenGongCaiLeiBieHeJi += data.Hj;
            }



            // Each key is added only when absent, so a value already present is kept rather than
            // overwritten, and Add is never called for a key that is already there.
            if (!k.xmdw.DicData.ContainsKey("U5B89516870B953EA80BD3CE8")) {
                k.xmdw.DicData.Add("U5B89516870B953EA80BD3CE8", AllAnQuanJingFeiHeJi.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U5176522B7684BE0580013D62")) {
                k.xmdw.DicData.Add("U5176522B7684BE0580013D62", AllQiTaAnQuanJingFeiHeJi.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U8BBE65BD65BD65BD4EBA5458901F0006")) {
                k.xmdw.DicData.Add("U8BBE65BD65BD65BD4EBA5458901F0006", AllSheShiJianSheRenYuanSuJiang.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U6C34996256DE5B9A8D1463B08BC14060670D52A10001")) {
                k.xmdw.DicData.Add("U6C34996256DE5B9A8D1463B08BC14060670D52A10001", AllShuiWeiShiJianChongZhiHeJi.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("UA95180555DE55CB380015EC775CA146C65CE5B9A8D14633002")) {
                k.xmdw.DicData.Add("UA95180555DE55CB380015EC775CA146C65CE5B9A8D14633002", AllGongChengLei_BiaoZhu.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U743673B699C800015EC775CA146C65CE5B9A8D14633002")) {
                k.xmdw.DicData.Add("U743673B699C800015EC775CA146C65CE5B9A8D14633002", AllGongChengLei_JingNei.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("UA97C800015EC775CA146C65CE5B9A8D14633002")) {
                k.xmdw.DicData.Add("UA97C800015EC775CA146C65CE5B9A8D14633002", AllGongChengLei_JingWai.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U7EA7522B67094EF65B9A8D14633002")) {
                k.xmdw.DicData.Add("U7EA7522B67094EF65B9A8D14633002", AllGongChengLei_JinRuanWeiJian.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("U5B9E6CC167309878718771B0")) {
                k.xmdw.DicData.Add("U5B9E6CC167309878718771B0", AllZiZhuBenGongRenGongCaiLeiBieHeJi.ToString());
            }

            // Second pass: DataOperate.InitialDwgc is called on each unit of this GcType before
            // its ListFbfx rows are filtered and one field is summed across all such units.
            foreach (Dwgc gc in k.gGcList.FindAll(p => p.GcType == "U5206970359C863B0"))
            {
                DataOperate.InitialDwgc(gc);
                // Rows count only when Hj is nonzero, the listed DicData value equals the literal,
                // and Not选项_数据 is set.
                foreach (QingBiaoData data in gc.ListFbfx.Where(p => p.Hj != 0 && p.DicData["U7F516CA73002"] == "U5C0F58" && p.Not选项_数据).ToList())
                {
                    decimal tempData = dataFun.Str2Decimal(data.DicData["U5B50834701EFFF195DDE7B74"]);
                    AllZiZhuBenGongRenGongLeiBieHeJi += tempData;
                }
            }


            // The second-pass sum goes under its own project key, with the same add-only-if-absent
            // rule.
            if (!k.xmdw.DicData.ContainsKey("UA95179B48EDA5B9A8D1465385388D44DCB5BF66F64E3A"))
            {
                k.xmdw.DicData.Add("UA95179B48EDA5B9A8D1465385388D44DCB5BF66F64E3A", AllZiZhuBenGongRenGongLeiBieHeJi.ToString());
            }

            // Third pass: the same field is summed from ListCsxm of units with a different GcType
            // literal, and no InitialDwgc call is made for these units here.
            foreach (Dwgc gc in k.gGcList.FindAll(p => p.GcType == "U81EA52A8835753D17ECA4E3A本工程人工按类") )
            {
                foreach (QingBiaoData data in gc.ListCsxm.Where(p => p.Hj != 0 && p.DicData["U7F516CA73002"] == "U5C0F58" && p.Not选项_数据).ToList())
                {
                    decimal tempData = dataFun.Str2Decimal(data.DicData["U5B50834701EFFF195DDE7B74"]);
                    AllZiZhuBenGongRenGongCsxmHeJi += tempData;
                }
            }


            if (!k.xmdw.DicData.ContainsKey("U81EA52A635A14FFA88FF62583635ED4CBF096761"))
            {
                k.xmdw.DicData.Add("U81EA52A635A14FFA88FF62583635ED4CBF096761", AllZiZhuBenGongRenGongCsxmHeJi.ToString());
            }

            // Both values start at 0 and stay 0 when no summary row matches.
            decimal AllSheBeiMuBanFeiHeJi = 0;
            decimal AllJiLiangCaiLeiBieHeJi = 0;

            // Inside this loop the values are assigned, not added, so with several matching rows
            // the last one wins: rows of 100 then 250 store 250.
            foreach (QingBiaoData data in k.xmdw.ListDwhz)
            {
                if (data.DicData["U5B50"] == "U8bbe5907")
                {
                    decimal tempData = dataFun.Str2Decimal(data.DicData["U5B50834701EFFF195DDE7B74"]);
                    AllSheBeiMuBanFeiHeJi = tempData;
                }
                else if (data.DicData["U5B50"] == "U5b8f6307")
                {
                    decimal tempData = dataFun.Str2Decimal(data.DicData["U5B50834701EFFF195DDE7B74"]);
                    AllJiLiangCaiLeiBieHeJi = tempData;
                }
            }

            if (!k.xmdw.DicData.ContainsKey("UA95179B48EDA5B9A8D14631B2BC951690D8FF251B33"))
            {
                k.xmdw.DicData.Add("UA95179B48EDA5B9A8D14631B2BC951690D8FF251B33", AllJiLiangCaiLeiBieHeJi.ToString());
            }

            if (!k.xmdw.DicData.ContainsKey("UFF0CUIWRSC517748559CCF56FABBBA(3B214F15585102BD)"))
            {
                k.xmdw.DicData.Add("UFF0CUIWRSC517748559CCF56FABBBA(3B214F15585102BD)", AllSheBeiMuBanFeiHeJi.ToString());
            }
        }

        /// <summary>
        /// Per-unit entry point: totals are written before the base step, rates are applied after
        /// it, and InitGcOther runs last.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            doDelayData(gc);
            base.InitDelayData(gc);
            doFlData(gc);
            InitGcOther(gc);
        }

        /// <summary>
        /// 单位工程数据
        /// </summary>
        /// <param name="k"></param>
        void doDelayData(Dwgc k )
        {

            // Mirrors the first loop of doXmData for one unit and writes the same eight keys into
            // the unit's DicData under the add-only-if-absent rule; it keeps no Hj total.
            decimal gcAnQuanJingFeiHeJi = 0;
            decimal gcQiTaAnQuanJingFeiHeJi = 0;
            decimal gcSheShiJianSheRenYuanSuJiang = 0;
            decimal gcShuiWeiShiJianChongZhiHeJi = 0;
            decimal gcGongChengLei_BiaoZhu = 0;
            decimal gcGongChengLei_JingNei = 0;
            decimal gcGongChengLei_JingWai = 0;
            decimal gcGongChengLei_JinRuanWeiJian = 0;
            foreach (QingBiaoData data in k.ListCsxm.Where(p => p.Hj != 0 && (p.IntA2== 1 || p.IntA2 == 3) && p.Not选项_数据))
            {
                decimal Ri_2 = data.Hj;
                decimal ChooseDataA2 = dataFun.Str2Decimal(data.DicData["U9CF74BCFE"]);
                decimal ChooseDataA3 = dataFun.Str2Decimal(data.DicData["U6028AF3FD0BD7567"]);
                decimal ChooseDataA5 = dataFun.Str2Decimal(data.DicData["U7DBC5204"]);
                decimal IntA5 = dataFun.Str2Decimal(data.DicData["U534E50C37CFB3B80"]);
                decimal IntA4 = dataFun.Str2Decimal(data.DicData["U7EA7522B"]);
                decimal IntA1 = dataFun.Str2Decimal(data.DicData["U5DE5503C9762"]);
                decimal IntA3 = dataFun.Str2Decimal(data.DicData["U89C54E1565B9"]);
                decimal ChooseDataA1 = dataFun.Str2Decimal(data.DicData["U5C0F577155E64E1D80A10CE9A9"]);
                decimal ChooseDataA4 = dataFun.Str2Decimal(data.DicData["U52B359217A0E4E1D80A10CE9A9"]);

                // As at project level, the first three totals are percentages of Hj, and the next
                // five are products with the multiplier ChooseDataA4.
                gcAnQuanJingFeiHeJi += Ri_2 * ChooseDataA2 / 100;
                gcQiTaAnQuanJingFeiHeJi += Ri_2 * ChooseDataA3 / 100;
                gcSheShiJianSheRenYuanSuJiang += Ri_2 * ChooseDataA5 / 100;
                gcShuiWeiShiJianChongZhiHeJi += IntA5 * ChooseDataA4;
                gcGongChengLei_BiaoZhu += IntA4 * ChooseDataA4;
                gcGongChengLei_JingNei += IntA1 * ChooseDataA4;
                gcGongChengLei_JingWai += IntA3 * ChooseDataA4;
                gcGongChengLei_JinRuanWeiJian += ChooseDataA1 * ChooseDataA4;
            }

            if (!k.DicData.ContainsKey("U5B89516870B953EA80BD3CE8"))
            {
                k.DicData.Add("U5B89516870B953EA80BD3CE8", gcAnQuanJingFeiHeJi.ToString());
            }
            if (!k.DicData.ContainsKey("U5176522B7684BE0580013D62"))
            {
                k.DicData.Add("U5176522B7684BE0580013D62", gcQiTaAnQuanJingFeiHeJi.ToString());
            }

            if (!k.DicData.ContainsKey("U8BBE65BD65BD65BD4EBA5458901F0006"))
            {
                k.DicData.Add("U8BBE65BD65BD65BD4EBA5458901F0006", gcSheShiJianSheRenYuanSuJiang.ToString());
            }

            if (!k.DicData.ContainsKey("U6C34996256DE5B9A8D1463B08BC14060670D52A10001"))
            {
                k.DicData.Add("U6C34996256DE5B9A8D1463B08BC14060670D52A10001", gcShuiWeiShiJianChongZhiHeJi.ToString());
            }

            if (!k.DicData.ContainsKey("UA95180555DE55CB380015EC775CA146C65CE5B9A8D14633002"))
            {
                k.DicData.Add("UA95180555DE55CB380015EC775CA146C65CE5B9A8D14633002", gcGongChengLei_BiaoZhu.ToString());
            }
            if (!k.DicData.ContainsKey("U743673B699C800015EC775CA146C65CE5B9A8D14633002"))
            {
                k.DicData.Add("U743673B699C800015EC775CA146C65CE5B9A8D14633002", gcGongChengLei_JingNei.ToString());
            }

            if (!k.DicData.ContainsKey("UA97C800015EC775CA146C65CE5B9A8D14633002"))
            {
                k.DicData.Add("UA97C800015EC775CA146C65CE5B9A8D14633002", gcGongChengLei_JingWai.ToString());
            }

            if (!k.DicData.ContainsKey("U7EA7522B67094EF65B9A8D14633002")) k.DicData.Add("U7EA7522B67094EF65B9A8D14633002", gcGongChengLei_JinRuanWeiJian.ToString());
        }

        /// <summary>
        /// 措施项目费率
        /// </summary>
        /// <param name="k"></param>
        void doFlData(Dwgc k)
        {
            string strGclx = "";
            string strDq = "";
            string strMc = "";
            // The unit's strGclx and strDq are read once and reused for every row, while strMc is
            // reread per row.
            k.DicData.TryGetValue("Key14558", out strGclx);
            k.DicData.TryGetValue("Key14668", out strDq);
            // Unlike doDelayData, this loop does not skip rows whose Hj is 0, so those rows also
            // receive a rate.
            foreach (QingBiaoData data in k.ListCsxm.Where(p => (p.IntA2 == 1 || p.IntA2 == 3) && p.Not选项_数据))
            {
                data.DicData.TryGetValue("Key2910", out strMc);
                // The first entry matching all three strings is used; string == is an ordinal,
                // case-sensitive comparison, so any difference in case or spacing prevents a
                // match.
                AqwmsgfSgdfl fl = YjCsXxList.FirstOrDefault(p => p.Gclx == strGclx && p.Dq == strDq && p.Mc == strMc);
                // With no match the row keeps whatever Key15360 values it already had.
                if (fl != null)
                {
                    // The rate is stored as text and as a decimal under the same key, keeping the
                    // two copies in step.
                    data.DicData["Key15360"] = fl.Fl.ToString();
                    data.DicDecData["Key15360"] = fl.Fl;
                }
            }
        }
    }
}
