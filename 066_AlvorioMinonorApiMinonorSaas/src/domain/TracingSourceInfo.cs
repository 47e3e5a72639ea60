/*
 * Names a source table and field as two strings; the class only stores them and does not check
 * that either exists.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class TracingSourceInfo
    {
        /// <summary>
        /// Both are null until set.
        /// </summary>
        private string sourcetable;
        private string sourcefield;
        public string getSourcetable()
        {
            return sourcetable;
        }

        public void setSourcetable(string sourcetable)
        {
            this.sourcetable = sourcetable;
        }

        public string getSourcefield()
        {
            return sourcefield;
        }

        public void setSourcefield(string sourcefield)
        {
            this.sourcefield = sourcefield;
        }
    }
}
