/*
 * Adds one bool flag, common, to the empty PDFModel; it reads false until set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P903:PDFModel
    {
        private bool common;

        public bool isCommon()
        {
            return common;
        }

        public void setCommon(bool common)
        {
            this.common = common;
        }
    }
}
