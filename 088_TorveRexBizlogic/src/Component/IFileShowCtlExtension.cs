/*
 * Defines the hooks an extension of FileShowCtl implements: Init receives the control, and the
 * others react to load, document completion, file display and disposal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Component
{
    public interface IFileShowCtlExtension
    {
        void Init(FileShowCtl ctl);

        bool OnLoad(EventArgs e);

        void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e);

        bool OnShowFile(string filePathName, Dictionary<string, string> mapSignNode,bool copyNew, string fileLX);

        void OnDisposing();
    }
}
