/*
 * Carries the row guid that identifies a stored result, behind one getter and setter; it is null
 * until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractTBPartsResultRequest
    {
        /// 表数据唯一guid
        /// </summary>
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
