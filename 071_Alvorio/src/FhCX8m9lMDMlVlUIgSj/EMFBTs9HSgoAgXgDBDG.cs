namespace FhCX8m9lMDMlVlUIgSj
{
    /// <summary>
    /// The hidden-string table the region importers call (its class is not in the repo). Nothing is
    /// decoded: each look-up returns its key as text.
    /// </summary>
    internal static class EMFBTs9HSgoAgXgDBDG
    {
        internal static string sECmIr2qHX(int id)
        {
            return id.ToString();
        }
    }
}
