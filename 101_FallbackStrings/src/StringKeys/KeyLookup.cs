// Missing hidden-string class, written from its callers (FallbackStrings.FallbackResources,
// ResourceStrings.Resources2), which pass its result to ResourceManager.GetString as the resource
// name. Nothing is decoded: the key is returned as text.
namespace StringKeys
{
    internal static class KeyLookup
    {
        internal static string UINBa7rwx6(int id)
        {
            return id.ToString();
        }
    }
}
