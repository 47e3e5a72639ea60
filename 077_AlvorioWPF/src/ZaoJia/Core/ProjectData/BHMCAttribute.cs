// Own code written for the build: the attribute FlagSettings puts on each flag (no part holds it): the key
// (编号名称) the flag is stored under, kept apart from the property's name.
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BHMCAttribute : Attribute
    {
        public BHMCAttribute(string bhmc)
        {
            Bhmc = bhmc;
        }

        public string Bhmc { get; private set; }
    }
}
