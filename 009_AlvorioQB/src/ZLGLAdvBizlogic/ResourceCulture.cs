namespace Alvorio.QB.ZLGLAdvBizlogic
{
    /// <summary>
    /// Looks up the display text of a progress message. The tool's localised texts are not in the
    /// repo, so a message is shown as given.
    /// </summary>
    public static class ResourceCulture
    {
        public static string GetString(string key)
        {
            return key;
        }
    }
}
