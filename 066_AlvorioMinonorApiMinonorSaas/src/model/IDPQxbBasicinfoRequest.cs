/*
 * Carries enterprisename and unitorgnum as private strings reachable only through their get/set
 * pairs; neither is required by any code here, so either or both may be left null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPQxbBasicinfoRequest
    {
        private string enterprisename;
        private string unitorgnum;

        public string getEnterprisename()
        {
            return enterprisename;
        }
        public void setEnterprisename(string enterprisename)
        {
            this.enterprisename = enterprisename;
        }
        public string getUnitorgnum()
        {
            return unitorgnum;
        }
        public void setUnitorgnum(string unitorgnum)
        {
            this.unitorgnum = unitorgnum;
        }
    }
}
