// No part holds ZaoJiaExportReport. Its only caller, App.ExportReport, makes one
// after the settings are read and the quota library is refreshed and calls Export(e.Args), then ends the process.
// The reports come from the print library (060's PrintData), which does not build yet, and no caller shows the
// layout of the arguments, so nothing is exported here.
namespace ExportReport
{
    public class ZaoJiaExportReport
    {
        public void Export(string[] args)
        {
        }
    }
}
