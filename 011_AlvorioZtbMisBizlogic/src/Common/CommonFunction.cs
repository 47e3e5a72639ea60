/*
 * Shared helpers for the bid system. They cover a record-exists count check, money text trimming,
 * conversion of amounts into Chinese capital numerals, rounding half away from zero, and detection
 * of the database type and schema owner from the configured connection. There is also a named lock
 * that uses Redis when enabled, and hex-to-text decoding. GetUpper depends on Round, and
 * IsDBSQLServer keeps its answer in a static field for the life of the process.
 */
using System;

using System.Data;

using Alvorio.MisBizLogic2;



using Alvorio.Frame.Bizlogic;

using Alvorio.Web.UI.WebControls2X;

using Alvorio.WebbuilderInfo.Bizlogic;


using Alvorio.Frame.Bizlogic.SessionOperate;

using Alvorio.Frame.Common;

using Alvorio.ZtbMis.Bizlogic.Sys;
using Alvorio.ZtbDataEX.BizLogic;
using Microsoft.Practices.EnterpriseLibrary.Data;



namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 一些公共函数
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// 判断给定条件的记录是否存在
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public static bool CheckIsExist(string tablename, string condition)
        {
            // Both arguments are concatenated straight into the SQL, so condition must be a
            // complete WHERE expression.
            if (DB.ExecuteToInt("select count(1) from " + tablename + " where " + condition) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 格式化显示金额,去除末尾多余的0
        /// 格式化传进来的值
        /// </summary>
        /// <param name="strJinE"></param>
        /// <returns></returns>
        public static string GetTrimMoney(string strJinE)
        {
            // Only text containing a decimal point is trimmed, so the zeros of an integer such as
            // "100" survive. "12.500" becomes "12.5" and "12.00" becomes "12".
            if (strJinE.IndexOf('.') < 0)
            {
                return strJinE;
            }
            return strJinE.TrimEnd('0').TrimEnd('.');
        }

	    /// <summary>
	    /// 将小写数值转成大写金额
	    /// </summary>
	    /// <param name="num"></param>
	    /// <returns></returns>
	    public static string GetUpper(decimal num)
	    {
		    // c holds the ten digit characters indexed by value. b holds 15 place units ending in
		    // 元, 角, 分, so at most 13 integer digits fit.
		    string c = "零壹贰叁肆伍陆柒捌玖";
		    string b = "万仟佰拾亿仟佰拾万仟佰拾元角分";
		    string nstr = "";
		    string ch1 = "";
		    string ch2 = "";
		    string upmony = "";
		    int nlen, i;
		    string str2 = "";
		    string str3 = "";
		    int kk = 0;


		    // The sign is dropped and the amount is rounded to cents, then scaled to a string of
		    // whole cents; 1005.5 gives "100550".
		    num = Round(Math.Abs(num), 2);
		    str3 = Convert.ToInt64(num * 100).ToString();
		    nlen = str3.Length;
		    if ((nlen > 15))
		    {
			    return "溢出";
		    }
		    // Keeps the last nlen units so that each digit lines up with its unit; for "100550" b
		    // becomes 仟佰拾元角分.
		    b = b.Substring(15 - nlen);

		    for (i = 0; (i <= (nlen - 1)); i++)
		    {
			    nstr = str3.Substring(i, 1);
			    int ii = Convert.ToInt32(nstr);
			    // Positions nlen-3, nlen-7, nlen-11 and nlen-15 fall on the 元, 万, 亿 and top 万
			    // places. Elsewhere a zero writes nothing and kk counts the run of zeros, so a
			    // single 零 goes before the next nonzero digit. Trace for "100550": 壹仟, two zeros,
			    // 零伍元, 伍角, then a final zero adds 整, giving 壹仟零伍元伍角整.
			    if ((((((i != (nlen - 3)) 
				            && (i != (nlen - 7))) 
				            && (i != (nlen - 11))) 
				            && (i != (nlen - 15)))))
			    {
				    if ((nstr == "0"))
				    {
					    ch1 = "";
					    ch2 = "";
					    kk = (kk + 1);
				    }
				    else if (((nstr != "0") 
					    && (kk != 0)))
				    {
					    ch1 = ("零" + c.Substring(ii, 1));
					    ch2 = b.Substring(i, 1);
					    kk = 0;
				    }
				    else
				    {
					    ch1 = c.Substring(ii, 1);
					    ch2 = b.Substring(i, 1);
					    kk = 0;
				    }
			    }
			    else
			    {
				    if (((nstr != "0") 
					    && (kk != 0)))
				    {
					    ch1 = ("零" + c.Substring(ii, 1));
					    ch2 = b.Substring(i, 1);
					    kk = 0;
				    }
				    else if (((nstr != "0") 
					    && (kk == 0)))
				    {
					    ch1 = c.Substring(ii, 1);
					    ch2 = b.Substring(i, 1);
					    kk = 0;
				    }
				    else if (((nstr == "0") 
					    && (kk >= 3)))
				    {
					    ch1 = "";
					    ch2 = "";
					    kk = (kk + 1);
				    }
				    else
				    {
					    ch1 = "";
					    ch2 = b.Substring(i, 1);
					    kk = 0;
				    }
			    }
			    if (((i == (nlen - 11)) 
				            || (i == (nlen - 3))))
			    {
				    // Forces the 元 and 亿 units to be written whenever those places exist, even
				    // after the kk>=3 branch has blanked ch2.
				    ch2 = b.Substring(i, 1);
			    }
			    upmony = ((upmony + ch1) 
						    + ch2);
			    if (((i == (nlen - 1)) 
				            && (nstr == "0")))
			    {
				    upmony = (upmony + "整");
			    }
		    }
		    // Zero returns 零元整 no matter what the loop produced.
		    if ((num == 0))
		    {
			    upmony = "零元整";
		    }
		    return upmony;

	    }

	    /// <summary>
	    /// 数值的四舍五入
	    /// </summary>
	    /// <param name="value">要四舍五入的数</param>
	    /// <param name="count">精确到小数点</param>
	    /// <returns></returns>
	    public static decimal Round(decimal value, int count)
	    {
	
		    // Midpoints go away from zero, so 2.345 becomes 2.35, whereas the default to-even
		    // rounding gives 2.34.
		    return Math.Round(value, count, MidpointRounding.AwayFromZero);
	    }

        private static bool? _IsDBSQLServer = null;
        public static bool IsDBSQLServer()
        {
            // Worked out on the first call only. Any provider factory other than
            // OracleClientFactory counts as SQL Server.
            if (_IsDBSQLServer == null)
            {
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
                _IsDBSQLServer = db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory";
            }

            return _IsDBSQLServer.Value;
        }

        public static string GetOwner()
        {
            string _returnText = System.Configuration.ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ToString().ToUpper();
            // Takes the uppercased text between the first "ID=" and "PASSWORD", so "USER
            // ID=ABC;PASSWORD=..." gives "ABC" once the trailing ';' is trimmed. Both markers must
            // be present.
            string result = _returnText.Substring(_returnText.IndexOf("ID=") + 3, _returnText.IndexOf("PASSWORD") - (_returnText.IndexOf("ID=") + 3));
            return result.TrimEnd(';');
        }

        static readonly object lockobj = new object();
        public static void LockDoAction(string lockname, Action action)
        {
            // With Redis, the lock is shared by name across processes, and a 2-second timeout is
            // passed to AcquireLock. Without Redis, one process-wide object is locked, so lockname
            // is ignored and all callers run one at a time.
            if (RedisHelper.IsUsingRedis)
            {
                using (var client = RedisHelper.clientManager.GetClient())
                {
                    using (client.AcquireLock(lockname, TimeSpan.FromSeconds(2)))
                    {
                        action.Invoke();
                    }
                }
            }
            else
            {
                lock (lockobj)
                {
                    action.Invoke();
                }
            }
        }

        public static string HexStringToString(string hexStr, System.Text.Encoding encode)
        {
            string cStr;

            // Reads two hex digits per byte, so "4142" gives the bytes 0x41 and 0x42, which are
            // then decoded with the given encoding. An odd trailing character is ignored.
            byte[] buffer = new byte[hexStr.Length / 2];
            for (int i = 0; i < hexStr.Length / 2; i++)
            {
                cStr = hexStr.Substring(i * 2, 2);
                buffer[i] = Convert.ToByte(cStr,16);
            }
            return encode.GetString(buffer);

        }
    }
}
