/*
 * Adds four bool flags to the empty PDFModel: fareninfo, weituoinfo, idcardinfo and sealinfo, each
 * false until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P906:PDFModel
    {
        /// <summary>
        /// Each flag holds only true or false and is independent of the others; setting one never
        /// changes another.
        /// </summary>
        private bool fareninfo;
        private bool weituoinfo;
        private bool idcardinfo;
        private bool sealinfo;

        public bool isFareninfo()
        {
            return fareninfo;
        }

        public void setFareninfo(bool fareninfo)
        {
            this.fareninfo = fareninfo;
        }

        public bool isWeituoinfo()
        {
            return weituoinfo;
        }

        public void setWeituoinfo(bool weituoinfo)
        {
            this.weituoinfo = weituoinfo;
        }

        public bool isIdcardinfo()
        {
            return idcardinfo;
        }

        public void setIdcardinfo(bool idcardinfo)
        {
            this.idcardinfo = idcardinfo;
        }

        /// <summary>
        /// Same isSealinfo and setSealinfo names as the other classes with this flag, but no shared
        /// interface declares them.
        /// </summary>
        public bool isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(bool sealinfo)
        {
            this.sealinfo = sealinfo;
        }
    }
}
