// Own code written for the build: the unit projects a CommonFunctions helper works on, as 044's
// AddToMyClkViewModel reads them (its CurrentGC is the one project loaded).
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions
    {
        /// <summary>The unit projects loaded; filled by whoever loads them.</summary>
        public List<ZaoJia_Property> LoadProperty { get; } = new List<ZaoJia_Property>();
    }
}
