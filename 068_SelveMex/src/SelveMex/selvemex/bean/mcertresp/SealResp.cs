/*
 * Response shape pairing a status code and text with a payload of a signature string and an array
 * of seal entries.
 */
namespace SelveMex.selvemex.bean.mcertresp
{
    public class SealResp
    {
        public Status status;
        public QuerySeal custom;

        public class Status
        {
            public int code;						
            public string text;
        }

        public class QuerySeal
        {
            public string signature;
            public SealInfo[] seals;
        }

        public class SealInfo
        {
            public string sealimg;
            /// <summary>
            /// Typed as object, so any value kind fits.
            /// </summary>
            public object code_img;
            public string sealtype;
        }
    }
}
