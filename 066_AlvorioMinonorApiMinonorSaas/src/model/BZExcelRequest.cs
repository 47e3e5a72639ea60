/*
 * Carries one file guid through a getter and setter over a private field; the value is null until
 * setFileguid is called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class BZExcelRequest
    {
        /// <summary>
        /// 文件guid
        /// </summary>
        private string fileguid;

        public string getFileguid()
        {
            return fileguid;
        }

        public void setFileguid(string fileguid)
        {
            this.fileguid = fileguid;
        }

    }
}
