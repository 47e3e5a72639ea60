namespace BCx3Yv9vrgR6mSEtAFU
{
    /// <summary>
    /// Start-up call of the obfuscator's run-time class (not in the repo) that Import_zenbeno20de20's
    /// constructor makes; it has nothing to set up here (no string is decoded).
    /// </summary>
    internal static class VJkcE09XkLUyKSiGCvk
    {
        internal static void AuovG8XzutaBb()
        {
        }
    }
}
