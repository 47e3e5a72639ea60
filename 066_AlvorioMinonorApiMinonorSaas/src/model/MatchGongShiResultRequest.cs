/*
 * Carries one rowguid string, private and reachable only through getRowguid and setRowguid.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiResultRequest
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
