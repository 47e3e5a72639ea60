/*
 * Carries one abilitytype string behind a get/set pair; it is null until setAbilitytype is called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPStatisticsRequest
    {
        private string abilitytype;
        public string getAbilitytype()
        {
            return abilitytype;
        }
        public void setAbilitytype(string abilitytype)
        {
            this.abilitytype = abilitytype;
        }
    }
}
