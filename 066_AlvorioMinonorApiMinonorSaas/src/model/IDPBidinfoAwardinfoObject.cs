/*
 * Holds one hanghao string; the field is public, so it can be read or written directly as well as
 * through the get/set pair.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPBidinfoAwardinfoObject
    {
        public string hanghao;

        public string getHanghao()
        {
            return hanghao;
        }

        public void setHanghao(string hanghao)
        {
            this.hanghao = hanghao;
        }
    }
}
