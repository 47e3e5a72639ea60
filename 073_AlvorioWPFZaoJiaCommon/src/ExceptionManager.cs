// Own code written for the build: the handler the pages hand caught exceptions to (no part holds it): it writes
// them to the trace log.
using System;
using System.Diagnostics;

namespace Alvorio.WPF.ZaoJia.Common
{
    public class ExceptionManager
    {
        public void ManageException(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }
}
