// Written for TorveRex.Bizlogic: the BasicDB members the sign-in windows read (081 frmLoginBase,
// frmLogin, frmLoginPro): the sign-in ways offered (AdvancedLoginType, a list of ProLoginType names; "0"
// or an empty setting offers none), the sign-in page addresses and codes (settings filled by InitFromDB
// from the DQBasicInfo column of the same name), and the remembered user of the sign-in window (kept in
// the program's History\LoginUser.ini).
using System;
using System.Collections.Generic;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Certificate kinds of Bid_CAType that the sign-in window tests.</summary>
        public enum CAType
        {
            MultipartyCA
        }

        /// <summary>Message-code key of the signing tool's download notice (the key as text).</summary>
        public const string msgBZT = "msgBZT";

        /// <summary>AdvancedLoginType of certificate sign-in ("2", as CtrHomeLoginBase tests it).</summary>
        public const string BaseLoginTypeCA = "2";

        public string T_Login_DisclaimerUrl { get; set; }
        public string T_Login_AgreementUrl { get; set; }
        public string T_Login_ForgetPwdUrl { get; set; }
        public string T_Login_RegisterUrl { get; set; }
        public string T_Login_SecretUrl { get; set; }
        public string IfUnOpenBZTDownURL { get; set; }
        public string Word_SystemNumber { get; set; }
        public string AlvorioBidCode { get; set; }

        /// <summary>The sign-in ways of AdvancedLoginType: its names (separated by ',' or ';') that are
        /// ProLoginType names; numbers such as "0" name no way.</summary>
        public List<ProLoginType> GetAdvancedLoginType()
        {
            List<ProLoginType> list = new List<ProLoginType>();
            foreach (string part in (AdvancedLoginType ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = part.Trim();
                ProLoginType type;
                if (!int.TryParse(name, out _) && Enum.TryParse(name, true, out type) && !list.Contains(type))
                {
                    list.Add(type);
                }
            }
            return list;
        }

        static string LoginUserIni
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History"), "LoginUser.ini"); }
        }

        /// <summary>Remembers the user of the sign-in window (type 1: name only, 2: with the password given).</summary>
        public void SaveUserPwdToDB(string loginID, string companyName, int type, string pwd)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LoginUserIni));
            if (!File.Exists(LoginUserIni))
            {
                File.WriteAllText(LoginUserIni, "[User]");
            }
            Profile.Ini ini = new Profile.Ini(LoginUserIni);
            ini.SetValue("User", "LoginID", loginID ?? "");
            ini.SetValue("User", "CompanyName", companyName ?? "");
            ini.SetValue("User", "Type", type);
            ini.SetValue("User", "Pwd", type == 2 ? pwd ?? "" : "");
        }

        /// <summary>Forgets the remembered user.</summary>
        public void DeleteUserPwdRecord()
        {
            if (File.Exists(LoginUserIni))
            {
                new Profile.Ini(LoginUserIni).RemoveSection("User");
            }
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Extension given to the economic bid file exported from a tender file (081 FileViewHelper).</summary>
        public string ExportFileNamewithGUID { get; set; }

        /// <summary>
        /// The file-dialog pattern of the given extensions ("*.a;*.b"): entries written as extensions
        /// (".ztbj", "*.ntbf", "doc") are taken as they are, and a described one ("招标文件 *.001", as
        /// 088's AnalysisHelper writes them) by its pattern. Entries naming a kind of file by code or
        /// name ("ZF", "ebzf文件") would take their extensions from the region's file-kind settings,
        /// which are not in the sources: they add nothing. What isUJM (the decrypted file's kinds, as 081's MNJM windows ask) and the region select is not in
        /// the sources either.
        /// </summary>
        public string GetAllFileFilter(string[] codes, bool isUJM = false, string area = "")
        {
            List<string> patterns = new List<string>();
            foreach (string entry in codes ?? new string[0])
            {
                if (string.IsNullOrEmpty(entry))
                {
                    continue;
                }
                string code = entry.LastIndexOf("*.") > 0 ? entry.Substring(entry.LastIndexOf("*.")) : entry;
                string ext = code.TrimStart('*').TrimStart('.');
                bool isExtension = code.StartsWith(".") || code.StartsWith("*.") || (ext.Length > 0 && ext.ToLowerInvariant() == ext && System.Text.RegularExpressions.Regex.IsMatch(ext, "^[a-z0-9]+$"));
                if (isExtension && !patterns.Contains("*." + ext))
                {
                    patterns.Add("*." + ext);
                }
            }
            return string.Join(";", patterns.ToArray());
        }
    }
}
