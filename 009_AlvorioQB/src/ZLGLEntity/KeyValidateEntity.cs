/*
 * Carries a read result with a start date and an end date, a success flag, and an error message.
 * The message property is named ErrMsg, not ErrorMsg as in KeyNoEntity and KeyDWEntity.
 * IfReadSuccess defaults to false. Both dates are strings, so checking a range means parsing them
 * first.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class KeyValidateEntity
    {
        private bool _IfReadSuccess;
        private string _ErrMsg;
        private string _StartDate;
        private string _EndDate;

        public bool IfReadSuccess
        {
            get { return _IfReadSuccess; }
            set { _IfReadSuccess = value; }
        }


        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }


        public string StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public KeyValidateEntity()
        {
        }
        #endregion
        #endregion
    }
}
