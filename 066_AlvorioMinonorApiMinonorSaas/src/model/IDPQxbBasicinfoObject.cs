/*
 * Holds enterprisename, unitorgnum and errormsg as public string fields, each also wrapped by a
 * get/set pair that reads or writes the same field. errormsg sits alongside the two data values,
 * so one instance can carry data, an error text, or both; nothing here decides which.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPQxbBasicinfoObject
    {
        public string enterprisename;
        public string unitorgnum;
        public string errormsg;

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

        public string getErrormsg()
        {
            return errormsg;
        }

        public void setErrormsg(string errormsg)
        {
            this.errormsg = errormsg;
        }

    }
}
