/*
 * One signature value with its key, original value and signature type, all kept as strings.
 */
namespace alnedor.Business.Vo
{
    public class SignValueVo : HttpBaseModelVo
    {
        public string signKey;

        public string signOriVal;

        public string signatureValue;

        public string signType;
    }

}
