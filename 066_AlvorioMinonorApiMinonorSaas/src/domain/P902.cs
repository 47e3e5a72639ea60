/*
 * Adds four bool flags to the empty PDFModel: hasachievement, hasfinance, toubiaovalidate and
 * money, each false until its setter runs.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P902:PDFModel
    {
        private bool hasachievement;
        private bool hasfinance;
        private bool toubiaovalidate;
        /// <summary>
        /// money is a bool, not an amount; it stores only true or false.
        /// </summary>
        private bool money;

        /// <summary>
        /// The is prefix plus the field name gives isHasachievement, doubling the has part; callers
        /// must use that exact name.
        /// </summary>
        public bool isHasachievement()
        {
            return hasachievement;
        }

        public void setHasachievement(bool hasachievement)
        {
            this.hasachievement = hasachievement;
        }

        public bool isHasfinance()
        {
            return hasfinance;
        }

        public void setHasfinance(bool hasfinance)
        {
            this.hasfinance = hasfinance;
        }

        public bool isToubiaovalidate()
        {
            return toubiaovalidate;
        }

        public void setToubiaovalidate(bool toubiaovalidate)
        {
            this.toubiaovalidate = toubiaovalidate;
        }

        public bool isMoney()
        {
            return money;
        }

        public void setMoney(bool money)
        {
            this.money = money;
        }
    }
}
