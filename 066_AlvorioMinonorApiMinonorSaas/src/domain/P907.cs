/*
 * Adds a single tenderprice flag to the empty PDFModel; it reads false until setTenderprice is
 * called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P907:PDFModel
    {
        private bool tenderprice;

        public bool isTenderprice()
        {
            return tenderprice;
        }

        public void setTenderprice(bool tenderprice)
        {
            this.tenderprice = tenderprice;
        }
    }
}
