using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Common.Interfaces
{
    /// <summary>
    /// An application that runs once: a later start hands its command line to the running one.
    /// </summary>
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
