/*
 * Adds ten bool flags to the empty PDFModel, each read through an is-prefixed getter and written
 * through a set-prefixed setter, all false until set. Some flag names recur in other PDFModel
 * subclasses, yet there is no shared interface, so code must handle each class by its own type.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P904:PDFModel
    {
        private bool tendername;
        /// <summary>
        /// tenderprice also appears in P907; the accessor names match there, but the two classes
        /// are unrelated except through PDFModel.
        /// </summary>
        private bool tenderprice;
        private bool constructquality;
        private bool constructperiod;
        /// <summary>
        /// tenderQualification matches P901's spelling, while pmqualification below is all lower
        /// case where P901 uses pmQualification; the getter names differ in the same way.
        /// </summary>
        private bool tenderQualification;
        private bool projectmanager;
        /// <summary>
        /// projectmanager and pmqualification are separate flags; setting one never changes the
        /// other.
        /// </summary>
        private bool pmqualification;
        private bool bankname;
        private bool bankaccount;
        /// <summary>
        /// sealinfo also exists in P905, P906, P908 and P909, with isSealinfo and setSealinfo in
        /// each.
        /// </summary>
        private bool sealinfo;

        public bool isTendername()
        {
            return tendername;
        }

        public void setTendername(bool tendername)
        {
            this.tendername = tendername;
        }

        public bool isTenderprice()
        {
            return tenderprice;
        }

        public void setTenderprice(bool tenderprice)
        {
            this.tenderprice = tenderprice;
        }

        public bool isConstructquality()
        {
            return constructquality;
        }

        public void setConstructquality(bool constructquality)
        {
            this.constructquality = constructquality;
        }

        public bool isConstructperiod()
        {
            return constructperiod;
        }

        public void setConstructperiod(bool constructperiod)
        {
            this.constructperiod = constructperiod;
        }

        public bool isTenderQualification()
        {
            return tenderQualification;
        }

        public void setTenderQualification(bool tenderQualification)
        {
            this.tenderQualification = tenderQualification;
        }

        public bool isProjectmanager()
        {
            return projectmanager;
        }

        public void setProjectmanager(bool projectmanager)
        {
            this.projectmanager = projectmanager;
        }

        public bool isPmqualification()
        {
            return pmqualification;
        }

        public void setPmqualification(bool pmqualification)
        {
            this.pmqualification = pmqualification;
        }

        public bool isBankname()
        {
            return bankname;
        }

        public void setBankname(bool bankname)
        {
            this.bankname = bankname;
        }

        public bool isBankaccount()
        {
            return bankaccount;
        }

        public void setBankaccount(bool bankaccount)
        {
            this.bankaccount = bankaccount;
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
