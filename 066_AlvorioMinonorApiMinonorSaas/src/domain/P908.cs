/*
 * Adds four bool flags to the empty PDFModel, each false until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P908:PDFModel
    {
        /// <summary>
        /// companycommit and leadercommit are separate flags with no rule linking them.
        /// </summary>
        private bool companycommit;
        private bool leadercommit;
        private bool sealinfo;
        /// <summary>
        /// Because the field is isImage, the is-prefixed getter becomes isIsImage; P909 uses the
        /// same names, which any caller must match exactly.
        /// </summary>
        private bool isImage;
        public bool isCompanycommit()
        {
            return companycommit;
        }

        public void setCompanycommit(bool companycommit)
        {
            this.companycommit = companycommit;
        }

        public bool isLeadercommit()
        {
            return leadercommit;
        }

        public void setLeadercommit(bool leadercommit)
        {
            this.leadercommit = leadercommit;
        }

        public bool isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(bool sealinfo)
        {
            this.sealinfo = sealinfo;
        }

        public bool isIsImage()
        {
            return isImage;
        }

        public void setIsImage(bool isImage)
        {
            this.isImage = isImage;
        }
    }
}
