// TorveRex.UI.ExeToWinformNew, which PopplerPDFSign uses to start the external PDF
// signing viewer (Alvorio.PdfViewer) with its file, JSON and identity arguments, and to stop it again.
// Written from that caller: Start runs the viewer process, Stop ends it, m_AppProcess is the process.
using System.Diagnostics;

namespace TorveRex.UI
{
    public class ExeToWinformNew
    {
        public Process m_AppProcess;

        public void Start(string appPath, string filePath, string jsonPath, string cmdArgs)
        {
            ProcessStartInfo info = new ProcessStartInfo(appPath)
            {
                Arguments = "\"" + filePath + "\" \"" + jsonPath + "\" \"" + cmdArgs + "\"",
                UseShellExecute = false
            };
            m_AppProcess = Process.Start(info);
        }

        public void Stop()
        {
            if (m_AppProcess != null)
            {
                try
                {
                    if (!m_AppProcess.HasExited)
                    {
                        m_AppProcess.Kill();
                    }
                }
                finally
                {
                    m_AppProcess.Dispose();
                    m_AppProcess = null;
                }
            }
        }
    }

    /// <summary>Static helpers of the signing screens (PopplerPDFSignComplete imports it with "using static";
    /// none of its members is called in the repository).</summary>
    public static class SignExecMethod
    {
    }
}
