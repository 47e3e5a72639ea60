/*
 * Empty base class shared by response types such as QRCodeVo and UserInfoVo.
 */
namespace alnedor.Business.Vo
{
    public class HttpBaseModelVo
    {
    }
}
