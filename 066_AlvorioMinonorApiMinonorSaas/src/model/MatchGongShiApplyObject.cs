/*
 * Holds one rowguid string behind a get/set pair; unset, the getter returns null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiApplyObject
    {
        private string rowguid;
        public string getRowguid()
        {
            return rowguid;
        }
        public void setRowguid(string rowguid)
        {
            this.rowguid = rowguid;
        }
    }
}
