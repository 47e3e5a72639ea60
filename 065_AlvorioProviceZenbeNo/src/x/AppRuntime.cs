// Own code written for the build: the plug-in's hidden-string table (namespace x, class AppRuntime),
// which the repo does not hold. Nothing is decoded: bggb returns its key as text.
namespace x
{
    public static class AppRuntime
    {
        public static string bggb(int id)
        {
            return id.ToString();
        }
    }
}
