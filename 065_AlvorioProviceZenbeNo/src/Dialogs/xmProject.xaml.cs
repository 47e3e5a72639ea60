/*
 * Exposes a project record's flags to a WPF dialog as bindable bool properties. Each property
 * reads and writes the wrapped XmProject_Data directly, then raises a change notification, so the
 * record takes each edit at once rather than on confirmation. btnOK and SaveProject only set
 * DialogResult, to true and false respectively, for the caller to read once the dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Dialogs
{
    internal class ProjectDialog : ModelBase {
        /// <summary>
        /// Held by reference from the constructor; every setter below writes into it, so the
        /// caller's own object is the one being changed.
        /// </summary>
        private XmProject_Data _Entity;
        public ProjectDialog(XmProject_Data d) {
            _Entity = d;
        }

        /// <summary>
        /// Plain auto-property with no change notification; it is false until btnOK or SaveProject
        /// assigns it.
        /// </summary>
        public bool DialogResult { get; set; }

        public bool IsGCL
        {
            get { return this._Entity.IsGCL; }
            // The entity is updated before the notification, so bound controls that re-read IsGCL
            // get the new value.
            set { this._Entity.IsGCL = value; this.RaisePropertyChanged(() => this.IsGCL); }
        }
        public bool IsRcjHl
        {
            get { return this._Entity.IsRcjHl; }
            set { this._Entity.IsRcjHl = value; this.RaisePropertyChanged(() => this.IsRcjHl); }
        }

        public bool IsGlfLr
        {
            get { return this._Entity.IsGlfLr; }
            set { this._Entity.IsGlfLr = value; this.RaisePropertyChanged(() => this.IsGlfLr); }
        }

        public bool IsTzGlf
        {
            get { return this._Entity.IsTzGlf; }
            set { this._Entity.IsTzGlf = value; this.RaisePropertyChanged(() => this.IsTzGlf); }
        }


        public bool IsTzLr
        {
            get { return this._Entity.IsTzLr; }
            set { this._Entity.IsTzLr = value; this.RaisePropertyChanged(() => this.IsTzLr); }
        }

        public bool IsTzRg
        {
            get { return this._Entity.IsTzRg; }
            set { this._Entity.IsTzRg = value; this.RaisePropertyChanged(() => this.IsTzRg); }
        }
        public bool IsTzZc
        {
            get { return this._Entity.IsTzZc; }
            set { this._Entity.IsTzZc = value; this.RaisePropertyChanged(() => this.IsTzZc); }
        }
        public bool IsTzSb
        {
            get { return this._Entity.IsTzSb; }
            set { this._Entity.IsTzSb = value; this.RaisePropertyChanged(() => this.IsTzSb); }
        }
        public bool IsTzFc
        {
            get { return this._Entity.IsTzFc; }
            set { this._Entity.IsTzFc = value; this.RaisePropertyChanged(() => this.IsTzFc); }
        }
        public bool IsTzJx
        {
            get { return this._Entity.IsTzJx; }
            set { this._Entity.IsTzJx = value; this.RaisePropertyChanged(() => this.IsTzJx); }
        }

        public void btnOK()
        {
           
            DialogResult = true;
          
        }
        public void SaveProject()
        {
            DialogResult = false;
        }
    }
}
