/*
 * Computes and stores bid-evaluation comparison figures for one bid section, identified by
 * BiaoDuanGuid, from its rows in tb_PingBiao_QingDanItem. Each query is built in an Access 2007
 * form or a SQLite form, chosen by GlobalContent.DBType. Input ratios and computed totals are
 * saved as per-section key/value strings through DB_PingBiao_BiaoDuan, and the getters here read
 * back what the calculation methods wrote. GetBphCuoShiCalcuate and GetBphFenBuCalcuate must run
 * before SetBphBJCompareRatio, which parses both stored totals and divides their sum by a
 * comparison value taken from Managementweb_PublicContent. Each public method catches and
 * rethrows, so failures reach the caller.
 */
namespace Alvorio.FuZhu.PingBiao.Bizlogic2.Eco.XiangXiPS
{
    using Alvorio.FuZhu.PingBiao.Core.BaseDB;
    using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
    using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
    using Alvorio.FuZhu.PingBiao.Core.Global;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    public class DB_PingBiao_Tb_QingDanItem
    {
        /// <summary>
        /// Executes the SQL text built by every method below, as a DataView, a single string or a
        /// non-query.
        /// </summary>
        private DBOperateBase dbOB = new DBOperateBase();
        /// <summary>
        /// Per-section key/value store that holds every ratio and total this class saves, and that
        /// its getters read back.
        /// </summary>
        private DB_PingBiao_BiaoDuan dbpb = new DB_PingBiao_BiaoDuan();

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal. Null stays
        /// null, and C# concatenation turns null into an empty string, so a null guid becomes '' in
        /// the query.
        /// </summary>
        private static string EscapeSql(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Pairs each item of the section with every item sharing its ShanShouID and returns, for
        /// each pair, the difference and the percentage of the item's YuanXingDingE against the
        /// other item's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetQingDanCompareByBD(string BiaoDuanGuid)
        {
            try
            {
                string StrSql = "";
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // The subquery joins all sections to their items without filtering by section,
                    // so an item is also paired with itself, giving difference 0 and ratio 100.
                    // Example: values 120 and 100 give YuanXingJianE 20 and YuanXingBiLiE 120.
                    // Rows where the other value is 0 are dropped so the division never has a zero
                    // divisor.
                    StrSql = "select aQingDanItem.[Guid],(aQingDanItem.YuanXingDingE - bQingDanItem.YuanXingDingE) as YuanXingJianE,(aQingDanItem.YuanXingDingE / bQingDanItem.YuanXingDingE * 100) as YuanXingBiLiE from tb_PingBiao_QingDanItem aQingDanItem inner join (select Guid, YuanXingDingE, ShanShouID from tb_PingBiao_BiaoDuan bBiaoDuan left join TB_PingBiao_QingDanItem bQingDanItem on bBiaoDuan.Guid=bQingDanItem.BiaoDuanGuid) bQingDanItem on aQingDanItem.ShanShouID=bQingDanItem.ShanShouID where aQingDanItem.BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and bQingDanItem.YuanXingDingE <> 0";
                }
                else if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    // Same query for SQLite, except the divisor is compared against the text '0'
                    // and '' so that zero and empty stored values are both excluded.
                    StrSql = "select aQingDanItem.[Guid],(aQingDanItem.YuanXingDingE - bQingDanItem.YuanXingDingE) as YuanXingJianE,(aQingDanItem.YuanXingDingE / bQingDanItem.YuanXingDingE * 100) as YuanXingBiLiE from tb_PingBiao_QingDanItem aQingDanItem inner join (select Guid, YuanXingDingE, ShanShouID from tb_PingBiao_BiaoDuan bBiaoDuan left join TB_PingBiao_QingDanItem bQingDanItem on bBiaoDuan.Guid=bQingDanItem.BiaoDuanGuid) bQingDanItem on aQingDanItem.ShanShouID=bQingDanItem.ShanShouID where aQingDanItem.BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and bQingDanItem.YuanXingDingE <> '0' and bQingDanItem.YuanXingDingE <> ''";
                }
                return this.dbOB.ExecuteDataView(StrSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the given ratio, sums qualifying rows of the section's item pairs into a total,
        /// stores that total under the key tb_PingBiao_BiaoDuanExt and returns it as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphFenBuCalcuate(string BiaoDuanGuid, double BphFenBuBJRatio)
        {
            try
            {
                // The ratio is written before the query runs, so GetBphFenBuRatio returns it even
                // if the calculation later throws.
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "FenBuBJRatio", BphFenBuBJRatio.ToString());
                string StrSql = "";
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // Selects two columns from the paired item and one from the section's own item
                    // for every ShanShouID match, including the item paired with itself.
                    StrSql = "select bQingDanItem.YuanXingJianE,bQingDanItem.YuanXingBiLiE,aQingDanItem.YuanXingDingE from tb_PingBiao_QingDanItem aQingDanItem inner join (select Guid, YuanXingDingE, YuanXingJianE, YuanXingBiLiE, SuSunShiYueValue, ShanShouID from tb_PingBiao_BiaoDuan bBiaoDuan left join TB_PingBiao_QingDanItem bQingDanItem on bBiaoDuan.Guid=bQingDanItem.BiaoDuanGuid) bQingDanItem on aQingDanItem.ShanShouID=bQingDanItem.ShanShouID where aQingDanItem.BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                }
                else
                {
                    bool flag = GlobalContent.DBType == ProviderType.Sqlite;
                    if (flag)
                    {
                        StrSql = "select bQingDanItem.YuanXingJianE,bQingDanItem.YuanXingBiLiE,aQingDanItem.YuanXingDingE from tb_PingBiao_QingDanItem aQingDanItem inner join (select Guid, YuanXingDingE, YuanXingJianE, YuanXingBiLiE, SuSunShiYueValue, ShanShouID from tb_PingBiao_BiaoDuan bBiaoDuan left join TB_PingBiao_QingDanItem bQingDanItem on bBiaoDuan.Guid=bQingDanItem.BiaoDuanGuid) bQingDanItem on aQingDanItem.ShanShouID=bQingDanItem.ShanShouID where aQingDanItem.BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                    }
                }
                DataView ResultView = this.dbOB.ExecuteDataView(StrSql);
                double TotalValue = 0.0;
                DataTable dt = ResultView.Table;
                // An empty result leaves TotalValue at 0, so "0" is stored and returned.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double YuanXingJianE = Convert.ToDouble(dt.Rows[i][0].ToString());
                    double YuanXingBiLiE = Convert.ToDouble(dt.Rows[i][2].ToString());
                    double YuanXingDingE = Convert.ToDouble(dt.Rows[i][1].ToString());
                    // Rows whose divisor column is zero are skipped, so the division below never
                    // divides by zero.
                    bool flag2 = YuanXingBiLiE != 0.0;
                    if (flag2)
                    {
                        // A row counts when the relative gap between the first column and the
                        // third column exceeds the ratio. Example: 12 and 10 with ratio 0.1 give
                        // |12-10|/10 = 0.2, which exceeds 0.1, so 12 times the second column is
                        // added.
                        bool flag3 = Math.Abs((YuanXingJianE - YuanXingBiLiE) / YuanXingBiLiE) > BphFenBuBJRatio;
                        if (flag3)
                        {
                            TotalValue += YuanXingJianE * YuanXingDingE;
                        }
                    }
                }
                // Stored under the key tb_PingBiao_BiaoDuanExt, which GetBphFenBuBJ reads and
                // SetBphBJCompareRatio parses as the first summand.
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "tb_PingBiao_BiaoDuanExt", TotalValue.ToString());
                return TotalValue.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the ratio last saved by GetBphFenBuCalcuate, or an empty string if none was
        /// saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphFenBuRatio(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "FenBuBJRatio");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the ratio last saved by GetBphCuoShiCalcuate, or an empty string if none was
        /// saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiRatio(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "CuoShiBJRatio");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the total stored by GetBphCuoShiCalcuate, or an empty string before that method
        /// has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiBJ(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "CuoShiBJValue");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the total stored by GetBphFenBuCalcuate under the key tb_PingBiao_BiaoDuanExt,
        /// or an empty string before that method has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphFenBuBJ(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "tb_PingBiao_BiaoDuanExt");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads back the value written by SetBphBJTotalHeightPercent, or an empty string if it was
        /// never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphBJTotalHeightPercent(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "BphBJTotalHeightPercent");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the percentage as text formatted in the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBphBJTotalHeightPercent(string BiaoDuanGuid, double BphBJTotalHeightPercent)
        {
            try
            {
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "BphBJTotalHeightPercent", BphBJTotalHeightPercent.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses a comparison value for the section from Managementweb_PublicContent, stores it,
        /// then stores (CuoShiBJValue + the tb_PingBiao_BiaoDuanExt total) divided by that value as
        /// BphBJChaRatio.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBphBJCompareRatio(string BiaoDuanGuid, string DQArea)
        {
            string SQL = "";
            string BphBJCompareRadio = "";
            try
            {
                // The Access and SQLite branches look up the same keys in the same priority order
                // and differ only in how the value column is written.
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // DQArea "1" selects the first group of four keys; any other value, null
                    // included, selects the second group.
                    if (DQArea == "1")
                    {
                        // All four values are fetched before any is chosen, so each call runs four
                        // queries whichever value wins.
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='ZZ7E6B0B' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchBobaopo = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='1' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchJuyi = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='7C7DCBB0-5F88-488c-A0F0-28F232533A4A' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchHetao = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='4393FE2429F94A67BCF490AAC63F53E9' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchPinganyuan = this.dbOB.ExecuteToString(SQL);
                        // The first value that is neither empty nor the placeholder 需要填写 wins, in
                        // the order the four queries ran.
                        bool flag = BranchBobaopo != "需要填写" && BranchBobaopo != "";
                        if (flag)
                        {
                            BphBJCompareRadio = BranchBobaopo;
                        }
                        else
                        {
                            bool flag2 = BranchJuyi != "需要填写" && BranchJuyi != "";
                            if (flag2)
                            {
                                BphBJCompareRadio = BranchJuyi;
                            }
                            else
                            {
                                bool flag3 = BranchHetao != "需要填写" && BranchHetao != "";
                                if (flag3)
                                {
                                    BphBJCompareRadio = BranchHetao;
                                }
                                else
                                {
                                    bool flag4 = BranchPinganyuan != "需要填写" && BranchPinganyuan != "";
                                    if (flag4)
                                    {
                                        BphBJCompareRadio = BranchPinganyuan;
                                    }
                                    else
                                    {
                                        // When no key has a usable value, the placeholder itself
                                        // is stored, and parsing it below throws FormatException.
                                        BphBJCompareRadio = "需要填写";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Second group of four keys, taken in the same first-usable-wins order.
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='CC9E50633A0D4DC78327EAA3EBB96B51' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchDalian = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='6D06E6553AA64F669CFBD707995493EA' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchShenyang = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='E96543DD55CB49A6A433473E6344B1CC' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchJinan = this.dbOB.ExecuteToString(SQL);
                        SQL = "select [value] from Managementweb_PublicContent where [guid] ='FF8080815C5C00F5015C5C1022190037' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                        string BranchChangqing = this.dbOB.ExecuteToString(SQL);
                        bool flag5 = BranchDalian != "需要填写" && BranchDalian != "";
                        if (flag5)
                        {
                            BphBJCompareRadio = BranchDalian;
                        }
                        else
                        {
                            bool flag6 = BranchShenyang != "需要填写" && BranchShenyang != "";
                            if (flag6)
                            {
                                BphBJCompareRadio = BranchShenyang;
                            }
                            else
                            {
                                bool flag7 = BranchJinan != "需要填写" && BranchJinan != "";
                                if (flag7)
                                {
                                    BphBJCompareRadio = BranchJinan;
                                }
                                else
                                {
                                    bool flag8 = BranchChangqing != "需要填写" && BranchChangqing != "";
                                    if (flag8)
                                    {
                                        BphBJCompareRadio = BranchChangqing;
                                    }
                                    else
                                    {
                                        BphBJCompareRadio = "需要填写";
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // SQLite branch, using the same keys and the same priority order as the Access
                    // branch.
                    bool flag9 = GlobalContent.DBType == ProviderType.Sqlite;
                    if (flag9)
                    {
                        if (DQArea == "1")
                        {
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='ZZ7E6B0B' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchBobaopo = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='1' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchJuyi = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='7C7DCBB0-5F88-488c-A0F0-28F232533A4A' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchHetao = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='4393FE2429F94A67BCF490AAC63F53E9' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchPinganyuan = this.dbOB.ExecuteToString(SQL);
                            bool flag10 = BranchBobaopo != "需要填写" && BranchBobaopo != "";
                            if (flag10)
                            {
                                BphBJCompareRadio = BranchBobaopo;
                            }
                            else
                            {
                                bool flag11 = BranchJuyi != "需要填写" && BranchJuyi != "";
                                if (flag11)
                                {
                                    BphBJCompareRadio = BranchJuyi;
                                }
                                else
                                {
                                    bool flag12 = BranchHetao != "需要填写" && BranchHetao != "";
                                    if (flag12)
                                    {
                                        BphBJCompareRadio = BranchHetao;
                                    }
                                    else
                                    {
                                        bool flag13 = BranchPinganyuan != "需要填写" && BranchPinganyuan != "";
                                        if (flag13)
                                        {
                                            BphBJCompareRadio = BranchPinganyuan;
                                        }
                                        else
                                        {
                                            BphBJCompareRadio = "需要填写";
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='CC9E50633A0D4DC78327EAA3EBB96B51' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchDalian = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='6D06E6553AA64F669CFBD707995493EA' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchShenyang = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='E96543DD55CB49A6A433473E6344B1CC' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchJinan = this.dbOB.ExecuteToString(SQL);
                            SQL = "select Value from Managementweb_PublicContent where [guid] ='FF8080815C5C00F5015C5C1022190037' and BuildingGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                            string BranchChangqing = this.dbOB.ExecuteToString(SQL);
                            bool flag14 = BranchDalian != "需要填写" && BranchDalian != "";
                            if (flag14)
                            {
                                BphBJCompareRadio = BranchDalian;
                            }
                            else
                            {
                                bool flag15 = BranchShenyang != "需要填写" && BranchShenyang != "";
                                if (flag15)
                                {
                                    BphBJCompareRadio = BranchShenyang;
                                }
                                else
                                {
                                    bool flag16 = BranchJinan != "需要填写" && BranchJinan != "";
                                    if (flag16)
                                    {
                                        BphBJCompareRadio = BranchJinan;
                                    }
                                    else
                                    {
                                        bool flag17 = BranchChangqing != "需要填写" && BranchChangqing != "";
                                        if (flag17)
                                        {
                                            BphBJCompareRadio = BranchChangqing;
                                        }
                                        else
                                        {
                                            BphBJCompareRadio = "需要填写";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The chosen value is saved before it is parsed, so it persists even when the
                // division below fails.
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "BphBJCompareRadio", BphBJCompareRadio);
                double cuoshibj = Convert.ToDouble(this.GetBphCuoShiBJ(BiaoDuanGuid));
                double fenbubj = Convert.ToDouble(this.GetBphFenBuBJ(BiaoDuanGuid));
                // Example: totals 300 and 200 with comparison value 1000 give 0.5. A comparison
                // value of 0 gives Infinity, or NaN if both totals are 0, and that text is stored
                // as-is.
                double BphBJChaRatio = (cuoshibj + fenbubj) / Convert.ToDouble(BphBJCompareRadio);
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "BphBJChaRatio", BphBJChaRatio.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the comparison value saved by SetBphBJCompareRatio, which may be the placeholder
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphBJCompareRatio(string BiaoDuanGuid)
        {
            try
            {
                return this.dbpb.GetBiaoDuanExtValue(BiaoDuanGuid, "BphBJCompareRadio");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the ratio, derives two section-wide ratios of b18 over a7 sums for value and cost,
        /// and stores and returns the first of them only when it differs from the second by more
        /// than the given relative ratio; otherwise it stores and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                // Written first, so GetBphCuoShiRatio reflects the latest call even if the query
                // fails.
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "CuoShiBJRatio", BphCuoShiBJRatio.ToString());
                string StrSql = "";
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // One aggregate row over all of the section's items. On Access, rows with zero
                    // values still count toward the sums.
                    StrSql = "select (sum(Code_b18_Value) / sum(Code_a7_Value)) as Code_a7_Value, (sum(Code_b18_ChengBenValue) / sum(Code_a7_ChengBenValue)) as Code_a7_ChengBenValue from tb_PingBiao_QingDanItem where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                }
                else
                {
                    bool flag = GlobalContent.DBType == ProviderType.Sqlite;
                    if (flag)
                    {
                        // SQLite drops rows whose b18 or a7 value is the text '0' before summing.
                        StrSql = "select (sum(Code_b18_Value) / sum(Code_a7_Value)) as Code_a7_Value, (sum(Code_b18_ChengBenValue) / sum(Code_a7_ChengBenValue)) as Code_a7_ChengBenValue from tb_PingBiao_QingDanItem where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and Code_b18_Value <> '0' and Code_a7_Value <> '0'";
                    }
                }
                DataView ResultView = this.dbOB.ExecuteDataView(StrSql);
                // Stays 0 when the aggregate is empty or null, for example when the section has no
                // items.
                double code_a7_value = 0.0;
                bool flag2 = ResultView.Count > 0;
                if (flag2)
                {
                    bool flag3 = ResultView[0][0].ToString() != "";
                    if (flag3)
                    {
                        code_a7_value = Convert.ToDouble(ResultView[0][0].ToString());
                    }
                }
                // Defaults to 1 rather than 0, so the relative difference below has a nonzero
                // divisor when the aggregate is empty.
                double code_a7_chengbenvalue = 1.0;
                bool flag4 = ResultView.Count > 0;
                if (flag4)
                {
                    bool flag5 = ResultView[0][1].ToString() != "";
                    if (flag5)
                    {
                        code_a7_chengbenvalue = Convert.ToDouble(ResultView[0][1].ToString());
                    }
                }
                bool flag6 = GlobalContent.DBType == ProviderType.Access2007;
                if (flag6)
                {
                    // Second aggregate, restricted to items whose ShanShouID starts with one of
                    // thirteen A- prefixes, with its columns named after the ratios they compute.
                    StrSql = "select sum(b18_value) / sum(a7_Value) as 'b18_value / a7_Value',sum(ShiJi_ChengBenE) / sum(YuanXingDingE) as 'ShiJi_ChengBenE / YuanXingDingE' from tb_PingBiao_QingDanItem where left(ShanShouID,3) in ('A-1','A-2','A-3','A-4','A-5','A-6','A-c','A-d','A-e','A-f','A-g','A-h','A-j') and BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                }
                else
                {
                    bool flag7 = GlobalContent.DBType == ProviderType.Sqlite;
                    if (flag7)
                    {
                        // SQLite has no left() here, so the same three-character prefixes are
                        // matched with LIKE patterns.
                        StrSql = "select sum(b18_value) / sum(a7_Value) as 'b18_value / a7_Value',sum(ShiJi_ChengBenE) / sum(YuanXingDingE) as 'ShiJi_ChengBenE / YuanXingDingE' from tb_PingBiao_QingDanItem where (ShanShouID like 'A-1%' or ShanShouID like 'A-2%' or ShanShouID like 'A-3%' or ShanShouID like 'A-4%' or ShanShouID like 'A-5%' or ShanShouID like 'A-6%' or ShanShouID like 'A-c%' or ShanShouID like 'A-d%' or ShanShouID like 'A-e%' or ShanShouID like 'A-f%' or ShanShouID like 'A-g%' or ShanShouID like 'A-h%' or ShanShouID like 'A-j%') and BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "'";
                    }
                }
                DataView TempView = this.dbOB.ExecuteDataView(StrSql);
                // The filter keeps the aggregate row only when its first ratio column is empty or
                // '0', and TempView[0][0] reads that filtered row.
                TempView.RowFilter = " [b18_value / a7_Value] = '' or [b18_value / a7_Value] = '0'";
                bool flag8 = TempView.Count > 0;
                if (flag8)
                {
                    bool flag9 = TempView[0][0].ToString() != "";
                    if (flag9)
                    {
                        code_a7_value -= Convert.ToDouble(TempView[0][0].ToString());
                    }
                }
                // Assigning RowFilter replaces the earlier filter instead of combining with it.
                TempView.RowFilter = " [ShiJi_ChengBenE / YuanXingDingE] = '' or [ShiJi_ChengBenE / YuanXingDingE] = '0'";
                bool flag10 = TempView.Count > 0;
                if (flag10)
                {
                    bool flag11 = TempView[0][0].ToString() != "";
                    if (flag11)
                    {
                        code_a7_chengbenvalue -= Convert.ToDouble(TempView[0][0].ToString());
                    }
                }
                double TotalValue = 0.0;
                // Example: value ratio 0.12, cost ratio 0.10 and threshold 0.1 give
                // |0.10-0.12|/0.10 = 0.2, which exceeds 0.1, so 0.12 is kept. A cost ratio of 0
                // yields Infinity or NaN, and NaN never passes the comparison.
                bool flag12 = Math.Abs(code_a7_chengbenvalue - code_a7_value) / code_a7_chengbenvalue > BphCuoShiBJRatio;
                if (flag12)
                {
                    TotalValue += code_a7_value;
                }
                // Stored as CuoShiBJValue, which GetBphCuoShiBJ returns and SetBphBJCompareRatio
                // parses as a summand.
                this.dbpb.SetBiaoDuanExtValue(BiaoDuanGuid, "CuoShiBJValue", TotalValue.ToString());
                return TotalValue.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns "1" when SQLite reports the named table, otherwise "0". When the count is 0 it
        /// also runs an update against the table that matches no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CheckTableExist(string tableName)
        {
            string SQL = "";
            int num = 0;
            try
            {
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // On Access the count query is only executed, not read, so num stays 0 and the
                    // update below always runs.
                    SQL = "select count(1) from " + tableName;
                    this.dbOB.ExecuteNonQuery(SQL);
                }
                else
                {
                    bool flag = GlobalContent.DBType == ProviderType.Sqlite;
                    if (flag)
                    {
                        // sqlite_master lists one row per table name, so the count is 0 or 1.
                        SQL = "select count(1) from sqlite_master where type = 'table' and name = '" + EscapeSql(tableName) + "'";
                        num = Convert.ToInt32(this.dbOB.ExecuteToString(SQL));
                    }
                }
                bool flag2 = num == 0;
                if (flag2)
                {
                    // The condition 1=0 matches no rows, so the statement changes no data. The
                    // table name is inserted directly into the SQL text.
                    SQL = "update " + tableName + " set BiaoDuanGuid=BiaoDuanGuid, KeyName = 'tb_PingBiao_BiaoDuanExt', KeyValue = KeyValue where 1=0";
                    this.dbOB.ExecuteNonQuery(SQL);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // On Access this is always "0".
            return num.ToString();
        }
    }
}
