/*
 * Carries the content to be processed as a single string, set either through the one-argument
 * constructor or through setContent.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExtractAnBiaoYaoQiuRequest
    {
        /// <summary>
        /// 文件内容
        /// </summary>
        private string content;
        /// <summary>
        /// Leaves content null until setContent is called.
        /// </summary>
        public ExtractAnBiaoYaoQiuRequest()
        {

        }
        public ExtractAnBiaoYaoQiuRequest(string content)
        {
            this.content = content;
        }
        public string getContent()
        {
            return content;
        }

        public void setContent(string content)
        {
            this.content = content;
        }
    }
}
