/*
 * Generic response envelope pairing a HeaderVo with a payload of type T.
 */
namespace alnedor.Business.Vo
{
    public class HeaderDataVo<T>
    {
        public HeaderVo header;
        public T data;
    }

}
