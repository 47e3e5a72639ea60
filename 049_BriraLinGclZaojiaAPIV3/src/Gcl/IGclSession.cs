// Own code written for the build: the quantity program's session, as the V3 service manager holds it (no member is called).
namespace BriraLin.GclZaojiaAPIV3.Gcl
{
    public interface IGclSession
    {
    }
}
