/*
 * Response header fields: return code, message and size, all kept as strings.
 */
namespace alnedor.Business.Vo
{
    public class HeaderVo
    {
        public string returnCode;

        public string msg;

        public string size;
    }
}
