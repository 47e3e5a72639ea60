/*
 * Holds two parallel pairs of strings, imageurla/imageurlb and imagebase64a/imagebase64b, each
 * with its own get/set pair. No constructor takes arguments and no method enforces that one form
 * or the other is filled, so all four start null and any mix of them can be set.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class CompareFaceRequest
    {
        private string imageurla;
        private string imageurlb;
        private string imagebase64a;
        private string imagebase64b;
        public string getImageurla()
        {
            return imageurla;
        }
        public void setImageurla(string imageurla)
        {
            this.imageurla = imageurla;
        }
        public string getImageurlb()
        {
            return imageurlb;
        }
        public void setImageurlb(string imageurlb)
        {
            this.imageurlb = imageurlb;
        }
        public string getImagebase64a()
        {
            return imagebase64a;
        }
        public void setImagebase64a(string imagebase64a)
        {
            this.imagebase64a = imagebase64a;
        }
        public string getImagebase64b()
        {
            return imagebase64b;
        }
        public void setImagebase64b(string imagebase64b)
        {
            this.imagebase64b = imagebase64b;
        }
    }
}
