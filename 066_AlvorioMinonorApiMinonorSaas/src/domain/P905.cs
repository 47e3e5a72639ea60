/*
 * Adds five bool flags to the empty PDFModel, each false until set, read and written through is
 * and set accessors.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P905:PDFModel
    {
        private bool number;
        private bool leaderName;
        private bool memberName;
        /// <summary>
        /// The field is named check, but its accessors are isChecked and setChecked, so searching
        /// for the field name alone will miss them.
        /// </summary>
        private bool check;
        /// <summary>
        /// sealinfo uses the same accessor names as in P904, P906, P908 and P909.
        /// </summary>
        private bool sealinfo;

        public bool isNumber()
        {
            return number;
        }

        public void setNumber(bool number)
        {
            this.number = number;
        }

        public bool isLeaderName()
        {
            return leaderName;
        }

        public void setLeaderName(bool leaderName)
        {
            this.leaderName = leaderName;
        }

        public bool isMemberName()
        {
            return memberName;
        }

        public void setMemberName(bool memberName)
        {
            this.memberName = memberName;
        }

        public bool isChecked()
        {
            return check;
        }

        public void setChecked(bool check)
        {
            this.check = check;
        }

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
