/*
 * Holds one rowguid string behind a get/set pair, null until setRowguid is called.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchPingShenItemApplyObject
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
