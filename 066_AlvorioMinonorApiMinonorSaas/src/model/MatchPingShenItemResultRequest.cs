namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// Fetches review-item matching results by the rowguid matchPingShenItemApply returned.
    /// </summary>
    public class MatchPingShenItemResultRequest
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
