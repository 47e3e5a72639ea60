/*
 * Holds connection settings (address, login id, database) and a password kept in the form produced
 * by ConvertEx.Encrypt. SetPwd and GetPwd convert between that stored form and the caller's text.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class UserEvdebex_BSSet:ModelBase
    {
        #region model
        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _canOpenBs=false;
        public bool CanOpenBs
        {
            set { _canOpenBs = value; }
            get { return _canOpenBs; }
        }
        private string _ip=null;
        public string Ip
        {
            set { _ip = value; }
            get { return _ip; }
        }
        private string _loginid=null;
        public string LoginId
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        private string _password=null;
        /// <summary>
        /// Holds the converted value, not the text given to SetPwd. Assigning it directly skips
        /// ConvertEx.Encrypt, and GetPwd would then pass that raw text to ConvertEx.DeEncrypt.
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        public string GetPwd()
        {
            // A null Password yields null without calling ConvertEx.DeEncrypt.
            return this.Password == null ? null : ConvertEx.DeEncrypt(this.Password);
        }

        public void SetPwd(string enCode)
        {
            // Null is stored as null instead of being passed to ConvertEx.Encrypt, so GetPwd later
            // returns null as well.
            if (enCode == null)
            {
                this.Password = null;
            }
            else
            {
                this.Password = ConvertEx.Encrypt(enCode);
            }
        }

        private string _database=null;
        public string DataBase
        {
            set { _database = value; }
            get { return _database; }
        }
        #endregion;
    }
}
