namespace Alvorio.Minonor.Api.iface
{
    // The service interfaces the impl classes declare (JYZJService, JYZWService, JYYQService,
    // JYIDPService). Callers create the classes directly and call nothing through these.
    public interface IJYZJService
    {
    }

    public interface IJYZWService
    {
    }

    public interface IJYYQService
    {
    }

    public interface IJYIDPService
    {
    }
}
