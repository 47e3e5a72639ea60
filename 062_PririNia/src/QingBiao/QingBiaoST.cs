/*
 * Runs a complete compliance check in one call. CallWelrimexXmlNew configures a WelrimexViewModel
 * and initializes it with a database path. It then imports the tender XML, optionally a
 * control-price XML, then the bid XML, and runs FhxCheck. Each step that reports false is turned
 * into an exception, so the first failure ends the run. Exceptions are swallowed and only trigger
 * an end-of-progress notification, and the view model is disposed on every path. The class also
 * holds private helpers for a file MD5 hash and for an AES round trip over Base64 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace PririNia.QingBiao
{
    /// <summary>
    /// 符合性检查实体
    /// </summary>
    public class QingBiaoST
    {
        /// <summary>
        /// 获取文件的Md5Hash值
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetMD5HashFromFile(string fileName)
        {
            // FileMode.Open requires the file to exist; otherwise FileNotFoundException goes to
            // the caller.
            using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open))
            {
                using (MD5 md5 = new MD5CryptoServiceProvider())
                {
                    byte[] retVal = md5.ComputeHash(file);
                    file.Close();

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        // Each of MD5's 16 bytes becomes two lowercase hex digits, giving a
                        // 32-character string; e.g. byte 0x0A gives 0a.
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
        }
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <returns></returns>
        private string Encrypt(string toEncrypt)
        {
            // Encrypt and Decrypt must use the same key bytes, mode and padding, or Decrypt cannot
            // read Encrypt's output.
            byte[] keyArray = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            // ECB uses no IV, so equal inputs give equal outputs and Decrypt needs nothing but the
            // key.
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // PKCS7 pads to the next full 16-byte block: a 5-byte input gives 16 bytes (24 Base64
            // characters), and a 16-byte input gives 32 bytes.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }
        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <returns></returns>
        private string Decrypt(string toDecrypt)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");
            // Input that is not Base64 throws FormatException. A wrong key or damaged data usually
            // fails the padding check with CryptographicException.
            byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
            rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }
        /// <summary>
        /// 调用符合性检查方法
        /// </summary>
        /// <param name="zbPath"></param>
        /// <param name="tbPath"></param>
        /// <param name="strArea_Ztb"></param>
        /// <param name="IsBD">是否标底文件</param>
        /// <param name="ShowTip">是否显示提示信息</param>
        /// <param name="strDQ"></param>
        /// <param name="IsSqlite"></param>
        /// <param name="dbPath"></param>
        public void CallWelrimexXmlNew(string zbPath, string tbPath, string strArea_Ztb, bool IsBD, int ShowTip, string strDQ, bool IsSqlite, bool IsNewQb, string dbPath)
        {
            WelrimexViewModel _ViewModel = new WelrimexViewModel();
            _ViewModel.IsNewQb = IsNewQb;
            try
            {
                // The handler is attached before any import. Removing it later with a new delegate
                // works because delegates with the same target and method compare equal.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(_ViewModel.CurrentDomain_AssemblyResolve);

                _ViewModel.strArea = strArea_Ztb;
                _ViewModel.IsBiaoDi = IsBD;
                // Only 0 shows tips; any other value collapses them.
                _ViewModel.TipVisibility = ShowTip == 0 ? Visibility.Visible : Visibility.Collapsed;
                // strDQ is split at the first pipe: a|b gives a and b, and a|b|c gives a and b|c.
                // Without a pipe, or when null or empty, both fields get the whole value.
                if (!string.IsNullOrEmpty(strDQ) && strDQ.Contains("|"))
                {
                    _ViewModel.strDQ = strDQ.Substring(0, strDQ.IndexOf("|"));
                    _ViewModel.strDQ2 = strDQ.Substring(strDQ.IndexOf("|") + 1);
                }
                else
                {
                    _ViewModel.strDQ = strDQ;
                    _ViewModel.strDQ2 = strDQ;
                }
                _ViewModel.IsSqlite = IsSqlite;
                // Each step below turns a false result into an exception, so later steps run only
                // if every earlier one succeeded.
                if (!_ViewModel.Init(dbPath))
                {
                    throw new Exception("符合性检查初始化过程中发生错误！");
                }

                if (!_ViewModel.ImportZBXml(zbPath))
                {
                    throw new Exception("接收招标文件过程中发生错误！");
                }

                // tbPath may hold two paths joined by a pipe. For example, k.xml|t.xml imports
                // k.xml with mode 1 here, then t.xml with mode 0 below. Any further pipes stay in
                // the bid part.
                if (tbPath.Contains("|"))
                {
                    string kzjPath = tbPath;
                    tbPath = kzjPath.Substring(0, kzjPath.IndexOf("|"));
                    if (!_ViewModel.ImportTBXml(tbPath, 1))
                    {
                        throw new Exception("接收控制价文件过程中发生错误！");
                    }
                    tbPath = kzjPath.Substring(kzjPath.IndexOf("|") + 1);
                }

                if (!_ViewModel.ImportTBXml(tbPath, 0))
                {
                    throw new Exception("接收投标文件过程中发生错误！");
                }

                if (!(_ViewModel.FhxCheck()))
                {
                    throw new Exception("清标过程中发生错误！");
                }

                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(_ViewModel.CurrentDomain_AssemblyResolve);
            }
            catch (Exception)
            {
                //通知界面进度条消失
                FireProcessChanged("", 0, ProcessState.End);
            }
            finally
            {
                // Dispose runs whether or not a step failed.
                _ViewModel.Dispose();
                _ViewModel = null;
            }
        }
        /// <summary>
        /// 通知当前页面进度
        /// </summary>
        /// <param name="_Title">标题</param>
        /// <param name="_Value">进度值</param>
        /// <param name="_state">值类型</param>
        public void FireProcessChanged(string _Title, int _Value, ProcessState _state = ProcessState.SetVal)
        {
        }
    }
}
