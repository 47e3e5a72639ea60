/*
 * Configuration section whose ip and port attributes are exposed as typed properties.
 */
using System.Configuration;

public class SvsConfig : ConfigurationSection
{
    [ConfigurationProperty("ip")]
    public string Ip
    {
        get { return (string) this["ip"]; }
        set { this["ip"] = value; }
    }

    [ConfigurationProperty("port")]
    public int Port
    {
        get { return (int) this["port"]; }
        set { this["port"] = value; }
    }
}
