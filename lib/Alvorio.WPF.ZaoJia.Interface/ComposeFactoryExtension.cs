using System;

namespace Alvorio.WPF.ZaoJia.Interface
{
    /// <summary>
    /// Lets callers written against this namespace's EnumApplication ask the compose factory (which takes
    /// 090's Interface.EnumApplication) for an application-wide object: the member of the same name is asked for.
    /// </summary>
    public static class ComposeFactoryExtension
    {
        public static object GetApplicationData(this global::Interface.IComposeFactory factory, EnumApplication ae, object[] args = null)
        {
            global::Interface.EnumApplication old = (global::Interface.EnumApplication)Enum.Parse(typeof(global::Interface.EnumApplication), ae.ToString());
            return factory.GetApplicationData(old, args);
        }
    }
}
