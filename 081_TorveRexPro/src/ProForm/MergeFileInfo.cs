/*
 * Holds details of one file as plain get/set properties with no validation or logic: name, path, a
 * numeric and a text size, a text sort key, a text state and a ConverPDFPath.
 */
namespace TorveRex.Pro.ProForm
{
    public class MergeFileInfo
    {

        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private string filePath;

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Stored separately from FileSize, and nothing here keeps the two values in step.
        /// </summary>
        private long realSize;

        public long RealSize
        {
            get { return realSize; }
            set { realSize = value; }
        }

        private string fileSize;

        public string FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        /// <summary>
        /// Stored as text, so an ordinal string comparison puts "10" before "2".
        /// </summary>
        private string sortNo;

        public string SortNo
        {
            get { return sortNo; }
            set { sortNo = value; }
        }

      

        /// <summary>
        /// Any string is accepted.
        /// </summary>
        private string nowState;

        public string NowState
        {
            get { return nowState; }
            set { nowState = value; }
        }

        private string converPDFPath;

        public string ConverPDFPath
        {
            get { return converPDFPath; }
            set { converPDFPath = value; }
        }

    }
}
