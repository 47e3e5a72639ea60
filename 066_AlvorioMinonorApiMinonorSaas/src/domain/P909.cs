/*
 * Adds sealinfo and isImage bool flags to the empty PDFModel, the same pair P908 has, but the two
 * classes share no type beyond PDFModel.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class P909:PDFModel
    {
        private bool sealinfo;
        private bool isImage;
        public bool isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(bool sealinfo)
        {
            this.sealinfo = sealinfo;
        }

        public bool isIsImage()
        {
            return isImage;
        }

        public void setIsImage(bool isImage)
        {
            this.isImage = isImage;
        }
    }
}
