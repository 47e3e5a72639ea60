// Own code written for the build (no part holds it): the progress report (states in CoreRows.cs) that FireProcessChanged sends
// (059 ClearanceReport, 077 ZaoJiaWorkflow, 065 QingBiao_Hun). Written from those callers.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>One progress report: its text, its value (0-100; -1 stops, 200 hides, 300 closes the window) and state.</summary>
    public class ProcessEventArgs : EventArgs
    {
        public string Title { get; private set; }
        public int Value { get; private set; }
        public ProcessState State { get; private set; }

        public ProcessEventArgs(string title, int value, ProcessState state)
        {
            Title = title;
            Value = value;
            State = state;
        }
    }
}
