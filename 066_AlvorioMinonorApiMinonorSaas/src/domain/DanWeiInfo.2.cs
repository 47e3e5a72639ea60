/*
 * Groups a danweiname with its list of FileInfo objects; FileInfo here resolves to the domain
 * class in this namespace, not System.IO.FileInfo.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class DanWeiInfo
    {
        private string danweiname;
        private List<FileInfo> fileinfos;

        public string getDanweiname()
        {
            return danweiname;
        }

        public void setDanweiname(string danweiname)
        {
            this.danweiname = danweiname;
        }

        public List<FileInfo> getFileinfos()
        {
            return fileinfos;
        }

        /// <summary>
        /// Keeps the caller's list itself, not a copy.
        /// </summary>
        public void setFileinfos(List<FileInfo> fileinfos)
        {
            this.fileinfos = fileinfos;
        }
    }
}
