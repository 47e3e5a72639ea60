/*
 * Provides static and instance helpers for the business layer: random password generation, turning
 * an amount into Chinese uppercase currency text, syntax checks on a qualification condition
 * formula, Base64 helpers, reading public-key data from a certificate string, appending to a daily
 * debug log, and swapping a marker string in and out. The methods share no state. LogError and the
 * encode path of Base64AndEnCode need a live HttpContext.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;

/**
 * 文件:Functions.cs
 * 描述:常用方法封装
 */
namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 公共静态方法
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// 制敞缬静态方法
        /// </summary>
        /// <param name="pwdlen">表竟门数</param>
        /// <returns>制敞缬</returns>
        public static string MakePassword(int pwdlen)
        {
            // The alphabet has 36 characters: digits and lower-case letters.
            string password = "0123456789abcdefghijklmnopqrstuvwxyz";
            string pwdresult = "";
            int maxRand = password.Length;
            int StartPos;
            byte[] randBytes = new byte[4];
            using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider())
            {
                for (int i = 0; i < pwdlen; i++)
                {
                    rand.GetBytes(randBytes);
                    // Four random bytes become an unsigned int, and the remainder by 36 picks a
                    // character index from 0 to 35. A pwdlen of 0 or less returns an empty string.
                    StartPos = (int)(BitConverter.ToUInt32(randBytes, 0) % (uint)maxRand);
                    pwdresult += password[StartPos];//从0开始截取
                }
            }
            return pwdresult;
        }


        /// <summary>
        /// 把数值型转换为汉字大写金额
        /// </summary>
        /// <param name="x">要转换的数字</param>
        /// <returns>大写</returns>
        ///
        public static string ConvertToChinese(double x)
        {
            // Zero gets a fixed answer before any formatting.
            if (x == 0) { return ("零元"); }// 0判定 

            //在这个字符串中，零至拾佰仟万亿兆京垓秭穰
            string s = x.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");

            //将字符串进行处理，零至玖恢复对应的拾佰仟... 
            string d = System.Text.RegularExpressions.Regex.Replace(s,
              "((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\\.]|$))))",
              "${b}${z}");

            //替换数字
            return System.Text.RegularExpressions.Regex.Replace(d,
              ".",
              delegate(Match m)
              {
                  // Each character of the condensed string indexes this table by its offset from
                  // '-': '-' gives 负, '.' gives 元, '0' to '9' give 零 to 玖, A and B give 分 and 角, C
                  // to E give 拾佰仟, and F to L give the larger units. The format string writes
                  // those letters after each digit position, and the regex above removes leading
                  // zeros and merges runs of zeros.
                  return "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"
                    [m.Value[0] - '-'].ToString();
              });
        }


        /// <summary>
        /// 校验输入字符串是否为公式
        /// </summary>
        /// <param name="StrInput"></param>
        /// <returns></returns>
        ///
        public static bool CheckIsValidEval(string StrInput, int InZiZhiReqItemCount, out string OutMsg)
        {
            // OutMsg is empty on success and holds the reason on every false return.
            OutMsg = "";

            //先采用正则表达式校验括号是否匹配
            string StrPattern = @"^[^\(\)]*(((?<o>\()[^\(\)]*)+[^\(\)]*((?<-o>\))[^\(\)]*)+)*(?(o)(?!))$";
            // Uses .NET balancing groups: each '(' pushes onto group o, each ')' pops it, and the
            // final (?(o)(?!)) fails while any '(' is still open. Example: "(a(b))" matches, and
            // "(a)(b" fails.
            Regex MyRegex = new Regex(StrPattern);
            if (MyRegex.IsMatch(StrInput))
            {
                // The Chinese words 并且 and 或者 become && and ||, and 资质 is removed; for example
                // [A]并且[B] becomes [A]&&[B].
                string EvalFormula = StrInput.Replace("并且", "&&").Replace("或者", "||").Replace("资质", "");

                try
                {
                    #region 处理公式
                    int iActulItemCount = 0;

                    //((a&&b )(&&||) || (&& || )c ) 这些是校验不到的，因为符合上面的正则表达式；下面是对((a&&b )(&&||) || (&& || )c )稍微处理
                    if (EvalFormula.Contains("(||") || EvalFormula.Contains("||)") || EvalFormula.Contains("(&&") || EvalFormula.Contains("&&)"))
                    {
                        OutMsg = "校验失败：并不是有效的条件公式！";
                        return false;
                    }

                    // Items are counted by stripping parentheses and turning each operator into
                    // '_'. Example: [A]&&([B]||[C]) gives [A]_[B]_[C], three items, which fails
                    // the check below when InZiZhiReqItemCount is 4.
                    string StrTmp = EvalFormula.Replace("(", "").Replace(")", "").Replace("&&", "_").Replace("||", "_");
                    string[] arrItem = StrTmp.Split('_');
                    iActulItemCount = arrItem.Length;

                    // Only too few items are rejected; a formula with more items than the list
                    // count passes.
                    if (StrTmp.Length > 0 && iActulItemCount < InZiZhiReqItemCount)
                    {
                        OutMsg = "校验失败：上方列表和下方公式的条件个数不统一！";
                        return false;
                    }

                    if (EvalFormula.Contains("]["))
                    {
                        OutMsg = "校验失败：公式中存在两个连续资质！";
                        return false;
                    }

                    // An empty piece means two operators in a row or one at either end: [A]&&&&[B]
                    // becomes [A]__[B], which splits into an empty item. Empty input skips all
                    // these checks and returns true.
                    if (StrTmp.Length > 0)
                    {
                        foreach (string StrItem in arrItem)
                        {
                            if (StrItem != "") continue;

                            OutMsg = "校验失败：公式中存在空资质！";
                            return false;
                        }
                    }
                    #endregion

                }
                catch
                {
                    OutMsg = "校验失败：并不是有效的条件公式！";
                    return false;
                }
                return true;
            }
            else
            {
                OutMsg = "校验失败：括号不匹配！";
                return false;
            }
        }
        #region Base64
        public static string Base64(string str, bool Encode)
        {
            //对待Base64编码的字符串进行编码
            if (Encode)
            {
                // UTF-8 is used in both directions, so encoding and then decoding returns the same
                // string; decoding text that is not valid Base64 throws FormatException.
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));
            }
            else
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(str));
            }
        }
        public static string Base64AndEnCode(string str, bool Encode)
        {
            //对待Base64编码的字符串进行编码
            if (Encode)
            {              
                // Encoding also URL-encodes the Base64 text, but decoding expects plain Base64 and
                // does not URL-decode first.
                return HttpContext.Current.Server.UrlEncode(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str)));
            }
            else
            {

                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(str));
            }
        }
        #endregion

        #region 非EpointPKI方式(传用户库用，不参与任何实际业务，只是为了保存证书信息在U8安全中的人员类中)
        /// <summary>
        /// 根据证书字符串得到证书对象
        /// </summary>
        /// <param name="Base64"></param>
        /// <returns></returns>
        public X509Certificate2 GetX509Certificate2FromCerContent(string Base64)
        {
            if (string.IsNullOrEmpty(Base64)) return null;

            // The string's bytes in the system default encoding are passed to X509Certificate2 as
            // the certificate data; empty input returns null instead of throwing.
            byte[] publicKey = System.Text.Encoding.Default.GetBytes(Base64);
            return new X509Certificate2(publicKey);
        }
        /// <summary>
        /// (1)-根据证书字符串得到公钥数据
        /// </summary>
        /// <param name="Base64"></param>
        /// <returns></returns>
        public string GetEncodedKeyValueFromCerContent(string Base64)
        {
            if (string.IsNullOrEmpty(Base64)) return null;

            byte[] publicKey = System.Text.Encoding.Default.GetBytes(Base64);
            X509Certificate2 x509_2 = new X509Certificate2(publicKey);
            // Format(true) renders the encoded key bytes as readable multi-line text, and that
            // text is what the SHA1 method below hashes.
            return x509_2.PublicKey.EncodedKeyValue.Format(true);
        }
        /// <summary>
        /// (2)-根据证书字符串得到SHA1且BASE64的第三方密码
        /// </summary>
        /// <param name="Base64"></param>
        /// <returns></returns>
        public string GetEncodedKeyValue_SHA1_FromCerContent(string Base64)
        {
            // HashPasswordForStoringInConfigFile returns the SHA1 digest as upper-case hex.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(this.GetEncodedKeyValueFromCerContent(Base64), "sha1");

        }
        #endregion

        #region 错误日志
        /// <summary>
        /// 输出错误日志
        /// </summary>
        /// <param name="txt"></param>
        public static void LogError(string txt)
        {
            txt += Environment.NewLine;
            // Writes one file per day under ~/LogFiles, named by the yyyyMMdd date. The folder
            // must already exist, because neither write call creates directories.
            string strFileName = System.Web.HttpContext.Current.Server.MapPath("~\\LogFiles\\") + DateTime.Now.ToString("yyyyMMdd") + "开发调试.log";
            if (File.Exists(strFileName))
            {
                File.AppendAllText(strFileName, txt);
            }
            else
            {
                File.WriteAllText(strFileName, txt);
            }
        }
        #endregion


        #region 三合一校验,处理乱码问题(简单替换)
        public static string Encode4Validate(string Org)
        {
            // Encode4Validate and Decode4Validate undo each other only for text that does not
            // already contain "<a<"; any such text also turns into "<br>" when decoded.
            return Org.Replace("<br>", "<a<");
        }

        public static string Decode4Validate(string Org)
        {
            return Org.Replace("<a<", "<br>");
        }
        #endregion
    }


}
