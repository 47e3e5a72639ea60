/*
 * Holds five public string fields, abilityNum, totalUsed, abilityFrequency, platformNum and
 * usedPerDay, each also reachable through a get/set pair.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPStatisticsObject
    {
        /// <summary>
        /// Every value here is a string, so a caller doing arithmetic must parse it first; for
        /// example totalUsed "120" and usedPerDay "4" must become numbers before they can be
        /// compared, and the class itself never checks that the text is numeric.
        /// </summary>
        public string abilityNum;
        public string totalUsed;
        public string abilityFrequency;
        public string platformNum;
        public string usedPerDay;

        public string getAbilityNum()
        {
            return abilityNum;
        }

        public void setAbilityNum(string abilityNum)
        {
            this.abilityNum = abilityNum;
        }

        public string getTotalUsed()
        {
            return totalUsed;
        }

        public void setTotalUsed(string totalUsed)
        {
            this.totalUsed = totalUsed;
        }

        public string getAbilityFrequency()
        {
            return abilityFrequency;
        }

        public void setAbilityFrequency(string abilityFrequency)
        {
            this.abilityFrequency = abilityFrequency;
        }

        public string getPlatformNum()
        {
            return platformNum;
        }

        public void setPlatformNum(string platformNum)
        {
            this.platformNum = platformNum;
        }

        public string getUsedPerDay()
        {
            return usedPerDay;
        }

        public void setUsedPerDay(string usedPerDay)
        {
            this.usedPerDay = usedPerDay;
        }
    }
}
