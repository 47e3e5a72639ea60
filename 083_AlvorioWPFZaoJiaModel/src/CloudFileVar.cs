/*
 * Carries the identifying data of one cloud attachment as four strings: its own GUID, the GUID of
 * the space it belongs to, a file path and an MD5 value. The properties only store and return what
 * they are given, so callers must check the GUID and hash formats themselves.
 */
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class CloudFileVar//云附件类
    {
        private string fileGuid;
        public string FileGuid
        {
            get
            {
                return this.fileGuid;
            }
            set
            {
                this.fileGuid = value;
            }
        }
        private string fileSpaceGuid;
        public string FileSpaceGuid
        {
            get
            {
                return this.fileSpaceGuid;
            }
            set
            {
                this.fileSpaceGuid = value;
            }
        }
        private string filePath;
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }
        private string fileMD5;
        public string FileMD5
        {
            get
            {
                return this.fileMD5;
            }
            set
            {
                this.fileMD5 = value;
            }
        }
        /// <summary>
        /// All four strings start as null until assigned.
        /// </summary>
        public CloudFileVar() { }
    }
}
