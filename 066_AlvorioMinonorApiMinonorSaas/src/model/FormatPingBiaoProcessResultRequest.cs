/*
 * Carries one rowguid string behind a get/set pair; it is null until setRowguid is called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class FormatPingBiaoProcessResultRequest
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
