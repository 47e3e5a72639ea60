// Stand-ins for this part's hidden-string classes (obfuscated string tables that no file holds).
// Nothing is decoded: each lookup returns its key as text, each name lookup its own name, and the
// table initialisers do nothing.

namespace uOGQ3I8Ku9iiX1bBDh
{
    internal class vGdBv7GnqH5JSAf2Nu
    {
        public static string iL317WKwKi(int id) => id.ToString();

        public static void bMlws3VzdJacl2Nu()
        {
        }
    }
}

namespace PAAjt3J1TvNXQS70bZ.uOGQ3I8Ku9iiX1bBDh
{
    internal class vGdBv7GnqH5JSAf2Nu
    {
        public static string iL317WKwKi(int id) => id.ToString();
    }
}

namespace PAAjt3J1TvNXQS70bZ.XVKKWd5vGQ3JrN5Y7W
{
    internal class Ridg3fEJGnO9DK1nva
    {
        public static void bMlws3VzdJacl()
        {
        }
    }
}

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    internal class StringResources
    {
        public static string Get(int id) => id.ToString();
    }

    internal class MqcEUpZ0c5SysMuN3g
    {
        public static string DRBQibpwk99() => nameof(DRBQibpwk99);

        public static string vvyFeqKXPrE() => nameof(vvyFeqKXPrE);

        public static string TszMh09x() => nameof(TszMh09x);

        public static string EZRRgequ0Sz() => nameof(EZRRgequ0Sz);
    }
}
