// Own code written for the build: the rest of the partial class CommonFunctions that its IDisposable needs (no
// part holds it). The class keeps no state of its own here, so there is nothing to release.
using System;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions
    {
        public void Dispose()
        {
        }
    }
}
