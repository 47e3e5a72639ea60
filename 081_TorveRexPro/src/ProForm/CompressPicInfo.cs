/*
 * Holds one picture entry's values in settable properties, each backed by a private field, with no
 * checks or logic of its own.
 */
namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// Nothing is validated here, so every string property starts as null and RealSize as zero
    /// until a caller assigns them.
    /// </summary>
    public class CompressPicInfo
    {
        private string _xh;

        public string Xh
        {
            get { return _xh; }
            set { _xh = value; }
        }

        private string _fileName;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _filepath;

        public string FilePath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }

        /// <summary>
        /// RealSize is the only numeric size; FileSize and CompressSize are strings holding
        /// whatever text callers assign, never derived from it.
        /// </summary>
        private long _realsize;

        public long RealSize
        {
            get { return _realsize; }
            set { _realsize = value; }
        }

        private string _filesize;

        public string FileSize
        {
            get { return _filesize; }
            set { _filesize = value; }
        }

        private string _compresssize;

        public string CompressSize
        {
            get { return _compresssize; }
            set { _compresssize = value; }
        }

        private string _nowState;

        public string NowState
        {
            get { return _nowState; }
            set { _nowState = value; }
        }

        /// <summary>
        /// TempFilePath is independent of FilePath; setting one never changes the other.
        /// </summary>
        private string _tempfilepath;

        public string TempFilePath
        {
            get { return _tempfilepath; }
            set { _tempfilepath = value; }
        }
    }
}
