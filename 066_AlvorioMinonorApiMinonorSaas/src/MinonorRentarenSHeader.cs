/*
 * Holds a code string and a text string behind plain get/set pairs, and the constructor seeds both
 * before any setter runs.
 */
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas
{
    public class MinonorRentarenSHeader
    {
        private string code;
        private string text;

        public string getCode()
        {
            return code;
        }

        public void setCode(string code)
        {
            this.code = code;
        }

        public string getText()
        {
            return text;
        }

        public void setText(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Seeds code from Utility.GetString(256) and text from Utility.GetString(7500); a later
        /// setter call replaces either value outright.
        /// </summary>
        public MinonorRentarenSHeader()
        {
            code = Utility.GetString(256);
            text = Utility.GetString(7500);
        }
    }
}
