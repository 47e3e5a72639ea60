/*
 * Carries a file content string through a getter and setter over one private field, which stays
 * null until it is set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class BZExcelObject
    {
        /// <summary>
        /// 文件内容
        /// </summary>
        private string filecontent;

        public string getFileContent()
        {
            return filecontent;
        }

        public void setFileContent(string filecontent)
        {
            this.filecontent = filecontent;
        }
    }
}
