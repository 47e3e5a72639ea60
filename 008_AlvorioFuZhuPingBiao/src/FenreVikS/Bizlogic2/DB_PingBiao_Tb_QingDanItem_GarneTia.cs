/*
 * Produces a price deviation result for one bid section. It totals Price times Qty for the section
 * in Tb_PingBiao_QingDanItem and in Tb_PingBiao_QingDanItemGuJia, takes off each table's rows
 * whose Code starts with 850, and compares what remains against the given ratio. The ratio is
 * saved to ExtPropertiy1 before the queries and the result to ExtPropertiy7 afterwards, with the
 * SQL picked by GlobalContent.DBType.
 */
using System;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using Alvorio.FuZhu.PingBiao.Core.Global;

namespace Alvorio.FuZhu.PingBiao.FenreVikS.Bizlogic2
{
    public class DB_PingBiao_Tb_QingDanItem_GarneTia
    {
        private DBOperateBase _DBOperateBase = new DBOperateBase();
        private DB_PingBiao_BiaoDuan _DB_PingBiao_BiaoDuan = new DB_PingBiao_BiaoDuan();

        /// <summary>
        /// 报价纠偏方法二
        /// </summary>
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                // The ratio is stored first, so it survives a later query or conversion failure.
                _DB_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "ExtPropertiy1", BphCuoShiBJRatio.ToString());
                string _SQL = "";
                // Single quotes are doubled so the GUID cannot leave its SQL literal; a null GUID
                // becomes an empty literal.
                string _SafeBiaoDuanGuid = (BiaoDuanGuid ?? "").Replace("'", "''");
                // With any other DBType, _SQL is left empty for both queries.
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // Access needs the derived table T. C2 is the estimate total from
                    // Tb_PingBiao_QingDanItemGuJia here and in the SQLite branch.
                    _SQL = @"SELECT SUM(C1) C1, SUM(C2) C2 FROM (
									SELECT Price * Qty C1, 0 C2 FROM Tb_PingBiao_QingDanItem WHERE 1 = 1 AND BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"'
									UNION ALL
									SELECT 0 C1, Price * Qty C2 FROM Tb_PingBiao_QingDanItemGuJia WHERE 1 = 1 AND BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"'
								) T ";
                }
                else if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    _SQL = @"SELECT Sum(C1) C1, Sum(C2) C2 FROM (
									SELECT Price * Qty C1, 0 C2 FROM Tb_PingBiao_QingDanItem WHERE 1 = 1 AND BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"'
									UNION ALL
									SELECT 0 C1, Price * Qty C2 FROM Tb_PingBiao_QingDanItemGuJia WHERE 1 = 1 AND BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"'
								)";
                }
                // Each UNION ALL branch puts its product in one column and 0 in the other, so the
                // outer sums return one row: C1 from the bid items and C2 from the estimate items.
                // SUM over no rows is NULL, which reads back as an empty string.
                DataView _dataView = _DBOperateBase.ExecuteDataView(_SQL);

                double _ZBSum = 0.0;  //投标报价总计
                if (_dataView.Count != 0)
                {
                    if (_dataView[0][0].ToString() != "")
                    {
                        _ZBSum = Convert.ToDouble(_dataView[0][0].ToString());
                    }
                }
                // Column 1 is the estimate total from the query; _CZSum keeps 1 when it is
                // empty.
                double _CZSum = 1.0; //最高投标限价总计
                if (_dataView.Count != 0)
                {
                    if (_dataView[0][1].ToString() != "")
                    {
                        _CZSum = Convert.ToDouble(_dataView[0][1].ToString());
                    }
                }

                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // Access compares the first three characters of Code against '850' with a
                    // text comparison (STRCOMP mode 1), as the SQLite branch does.
                    _SQL = @"SELECT SUM(C1) C1, SUM(C2) C2 FROM (
									SELECT  Price * Qty C1, 0 C2 FROM Tb_PingBiao_QingDanItem WHERE BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"' AND STRCOMP(LEFT(code, 3), '850', 1) = 0
									UNION ALL
									SELECT 0 C1,  Price * Qty C2 FROM Tb_PingBiao_QingDanItemGuJia WHERE BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"' AND STRCOMP(LEFT(Code, 3), '850', 1) = 0 
								) T ";
                }
                else if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    _SQL = @"SELECT sum(C1) C1, Sum(C2) C2 FROM (
									SELECT  Price * Qty C1, 0 C2 FROM Tb_PingBiao_QingDanItem WHERE BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"' AND SUBSTR(Code, '1', '3') = '850'
									UNION ALL
									SELECT 0 C1,  Price * Qty C2 FROM Tb_PingBiao_QingDanItemGuJia WHERE BiaoDuanGuid = '" + _SafeBiaoDuanGuid + @"' AND SUBSTR(Code, '1', '3') = '850'
								)";
                }
                // Same two totals as before, restricted to rows whose Code begins with 850.
                DataView _dataView2 = _DBOperateBase.ExecuteDataView(_SQL);
                // The aggregate yields one row. Each filter keeps or drops that row, and the
                // subtraction runs only if the row is kept. The first filter reads column 0 and the
                // second reads column 1.
                _dataView2.RowFilter = "C1<>0";
                if (_dataView2.Count != 0)
                {
                    if (_dataView2[0][0].ToString() != "")
                    {
                        // For example, a 1,200,000 total with 200,000 in 850 rows leaves _ZBSum at
                        // 1,000,000.
                        _ZBSum -= Convert.ToDouble(_dataView2[0][0].ToString());
                    }
                }
                _dataView2.RowFilter = "C2<>0";
                if (_dataView2.Count != 0)
                {
                    if (_dataView2[0][1].ToString() != "")
                    {
                        // For example, 1,100,000 with 50,000 in 850 rows leaves 1,050,000; when
                        // all estimate rows are 850 rows, _CZSum falls to 0.
                        _CZSum -= Convert.ToDouble(_dataView2[0][1].ToString());
                    }
                }


                double _Result = 0;

                // With those numbers the deviation is 50,000 / 1,050,000 ≈ 0.048: a ratio of 0.05
                // leaves 0, while 0.04 gives 1,000,000. If _CZSum is 0, the division yields
                // Infinity (passes) or NaN when _ZBSum is also 0 (fails); neither throws.
                if (Math.Abs(_CZSum - _ZBSum) / _CZSum > BphCuoShiBJRatio)   //如果报价偏高或者偏低
                {
                    _Result = _Result + _ZBSum;   //取原有报价
                }
                // Stored and returned as the same text, formatted with the current culture.
                _DB_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "ExtPropertiy7", _Result.ToString());
                return _Result.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
