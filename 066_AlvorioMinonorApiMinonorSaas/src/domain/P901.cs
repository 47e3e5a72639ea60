/*
 * Holds seven bool flags on top of the empty PDFModel, each false until set; code holding only a
 * PDFModel reference must cast to P901 to read them.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P901:PDFModel
    {
        /// <summary>
        /// A false flag cannot be told apart from one never set, since bool has no null state.
        /// </summary>
        private bool priceCeiling;
        private bool supplierQualifications;
        private bool leaderQualifications;
        private bool zhaobiaovalidate;
        private bool bidPrice;
        private bool tenderQualification;
        /// <summary>
        /// pmQualification here is spelled with a capital Q, unlike pmqualification in P904, so
        /// isPmQualification and isPmqualification are different methods.
        /// </summary>
        private bool pmQualification;
        /// <summary>
        /// Getters use an is prefix and setters a set prefix, both keeping the field name's casing
        /// after the first letter.
        /// </summary>
        public bool isPriceCeiling()
        {
            return priceCeiling;
        }

        public void setPriceCeiling(bool priceCeiling)
        {
            this.priceCeiling = priceCeiling;
        }

        public bool isSupplierQualifications()
        {
            return supplierQualifications;
        }

        public void setSupplierQualifications(bool supplierQualifications)
        {
            this.supplierQualifications = supplierQualifications;
        }

        public bool isLeaderQualifications()
        {
            return leaderQualifications;
        }

        public void setLeaderQualifications(bool leaderQualifications)
        {
            this.leaderQualifications = leaderQualifications;
        }

        public bool isZhaobiaovalidate()
        {
            return zhaobiaovalidate;
        }

        public void setZhaobiaovalidate(bool zhaobiaovalidate)
        {
            this.zhaobiaovalidate = zhaobiaovalidate;
        }

        public bool isBidPrice()
        {
            return bidPrice;
        }

        public void setBidPrice(bool bidPrice)
        {
            this.bidPrice = bidPrice;
        }

        /// <summary>
        /// P904 also has a tenderQualification flag with identically named accessors, but the
        /// classes share no interface, so one call cannot serve both.
        /// </summary>
        public bool isTenderQualification()
        {
            return tenderQualification;
        }

        public void setTenderQualification(bool tenderQualification)
        {
            this.tenderQualification = tenderQualification;
        }

        public bool isPmQualification()
        {
            return pmQualification;
        }

        public void setPmQualification(bool pmQualification)
        {
            this.pmQualification = pmQualification;
        }
    }
}
