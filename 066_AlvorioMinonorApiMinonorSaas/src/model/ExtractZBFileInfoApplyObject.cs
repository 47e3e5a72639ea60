/*
 * Holds one row guid string behind a getter and setter pair; the field is null until setRowguid
 * runs.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractZBFileInfoApplyObject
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
