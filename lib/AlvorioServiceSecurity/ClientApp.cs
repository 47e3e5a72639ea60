// AlvorioServiceSecurity.ClientApp: written from its callers (011 WebDB_Helper): the key, secret
// and display name of one client application.
namespace AlvorioServiceSecurity
{
    public class ClientApp
    {
        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        public string AppName { get; set; }
    }
}
