/*
 * Abstract base that gives every extension hook a do-nothing default and keeps the control passed
 * to Init for subclasses.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Component
{
    public abstract class FileShowCtlExtBase : IFileShowCtlExtension
    {
        /// <summary>
        /// Null until Init is called.
        /// </summary>
        protected FileShowCtl Ctl;

        public void Init(FileShowCtl ctl)
        {
            Ctl = ctl;
        }

        /// <summary>
        /// Defaults return false with no side effects, so a subclass overrides only the hooks it
        /// handles.
        /// </summary>
        public virtual bool OnLoad(EventArgs e) { return false; }

        public virtual void OnDocumentCompleted(System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) { }

        public virtual bool OnShowFile(string filePathName, Dictionary<string, string> mapSignNode, bool copyNew, string fileLX) { return false; }

        public virtual void OnDisposing() { } 

    }
}
