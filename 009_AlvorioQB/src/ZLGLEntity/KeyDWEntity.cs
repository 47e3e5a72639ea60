/*
 * Carries the outcome of reading a DWName value: a success flag, an error message and the value
 * itself. IfReadSuccess starts false, so a new instance reports failure until a reader sets it to
 * true.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class KeyDWEntity
    {
        private bool _IfReadSuccess;
        private string _ErrorMsg;
        private string _DWName;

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


        public string DWName
        {
            get { return _DWName; }
            set { _DWName = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public KeyDWEntity()
        {
        }
        #endregion
        #endregion
    }
}
