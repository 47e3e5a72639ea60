namespace Alvorio.ZTB.QingBiao.Properties
{
    /// <summary>
    /// The plug-in's embedded resources. The list of open-interface authorisation codes by area is
    /// not in the repo: it is an empty list, so the import checks that read it find no code.
    /// </summary>
    internal static class Resources
    {
        internal static string 开放接口授权码
        {
            get { return "<Root />"; }
        }
    }
}
