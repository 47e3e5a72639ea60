/*
 * Carries one applyguid string behind a get/set pair; it is null until setApplyguid is called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckPointRequest
    {
        private string applyguid;

        public string getApplyguid()
        {
            return applyguid;
        }

        public void setApplyguid(string applyguid)
        {
            this.applyguid = applyguid;
        }
    }
}
