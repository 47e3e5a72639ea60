/*
 * Carries an operation's success flag and message; AnBiaoReturnInfo adds a file path, and as it
 * does not derive from ReturnInfo the two are not interchangeable.
 */
namespace Alvorio.QB.QingBiaoModel
{
    public class ReturnInfo
    {
        /// <summary>
        /// Both fields start as false and null; InitQingBiao sets them explicitly before its work.
        /// </summary>
        private bool _isSuccess;
        private string _msg;
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
    }
    public class AnBiaoReturnInfo
    {
        private bool _isSuccess;
        private string _msg;
        private string _anBiaoFilePath;

        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        public string anBiaoFilePath
        {
            get { return _anBiaoFilePath; }
            set { _anBiaoFilePath = value; }
        }

    }
}
