// Own code written for the build: the cost program's session that ZaoJiaApplication holds. The V2 service
// manager (064) has the full class; the V3 code calls no member of it.
namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public class ZaojiaSession
    {
    }
}
