/*
 * Carries the result of reading two numbers, ShellNo and SerialNo, along with a success flag and
 * an error message. IfReadSuccess defaults to false, so a fresh instance reads as a failed read,
 * and both numbers stay null unless set.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class KeyNoEntity
    {
        private bool _IfReadSuccess;
        private string _ErrorMsg;
        private string _ShellNo;
        private string _SerialNo;

        public bool IfReadSuccess
        {
            get { return _IfReadSuccess; }
            set { _IfReadSuccess = value; }
        }


        public string ErrorMsg
        {
            get { return _ErrorMsg; }
            set { _ErrorMsg = value; }
        }


        public string ShellNo
        {
            get { return _ShellNo; }
            set { _ShellNo = value; }
        }


        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public KeyNoEntity()
        {
        }
        #endregion
        #endregion
    }
}
