/*
 * Adds to CompDjViewModel a group of bool properties that pass straight through to fields of
 * _Entity. Each writable property stores the value on _Entity and then raises a change
 * notification naming itself, so bound views stay in step; nothing is cached in the view model
 * itself. The Kzj and Chk flags can be read and written, while zbclEnable and dlfEnable only read
 * the entity's ZBCL and DLF fields.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.CompareKzj
{
    public partial class CompDjViewModel : ModelBase
    {
        public bool KzjIsGCL
        {
            get { return this._Entity.KzjIsGCL; }
            // Setting the same value again still writes it and raises a notification, since no
            // equality check is made.
            set { this._Entity.KzjIsGCL = value; this.RaisePropertyChanged(() => this.KzjIsGCL); }
        }
        public bool KzjIsRcjHl
        {
            get { return this._Entity.KzjIsRcjHl; }
            set { this._Entity.KzjIsRcjHl = value; this.RaisePropertyChanged(() => this.KzjIsRcjHl); }
        }

        public bool KzjIsGlfLr
        {
            get { return this._Entity.KzjIsGlfLr; }
            set { this._Entity.KzjIsGlfLr = value; this.RaisePropertyChanged(() => this.KzjIsGlfLr); }
        }

        public bool KzjIsTzRg
        {
            get { return this._Entity.KzjIsTzRg; }
            set { this._Entity.KzjIsTzRg = value; this.RaisePropertyChanged(() => this.KzjIsTzRg); }
        }
        public bool KzjIsTzSb
        {
            get { return this._Entity.KzjIsTzSb; }
            set { this._Entity.KzjIsTzSb = value; this.RaisePropertyChanged(() => this.KzjIsTzSb); }
        }
        public bool KzjIsTzFc
        {
            get { return this._Entity.KzjIsTzFc; }
            set { this._Entity.KzjIsTzFc = value; this.RaisePropertyChanged(() => this.KzjIsTzFc); }
        }
        public bool KzjIsTzZc
        {
            get { return this._Entity.KzjIsTzZc; }
            set { this._Entity.KzjIsTzZc = value; this.RaisePropertyChanged(() => this.KzjIsTzZc); }
        }
        public bool KzjIsTzJx
        {
            get { return this._Entity.KzjIsTzJx; }
            set { this._Entity.KzjIsTzJx = value; this.RaisePropertyChanged(() => this.KzjIsTzJx); }
        }
        public bool KzjIsTzGlf
        {
            get { return this._Entity.KzjIsTzGlf; }
            set { this._Entity.KzjIsTzGlf = value; this.RaisePropertyChanged(() => this.KzjIsTzGlf); }
        }
        public bool KzjIsTzLr
        {
            get { return this._Entity.KzjIsTzLr; }
            set { this._Entity.KzjIsTzLr = value; this.RaisePropertyChanged(() => this.KzjIsTzLr); }
        }
        /// <summary>
        /// The Chk properties follow the same write-then-notify pattern as the Kzj ones, each
        /// mapped to the entity field of the same name.
        /// </summary>
        public bool ChkZgcl
        {
            get { return this._Entity.ChkZgcl; }
            set { this._Entity.ChkZgcl = value; this.RaisePropertyChanged(() => this.ChkZgcl); }
        }
        public bool ChkJgcl
        {
            get { return this._Entity.ChkJgcl; }
            set { this._Entity.ChkJgcl = value; this.RaisePropertyChanged(() => this.ChkJgcl); }
        }
        public bool ChkJpcl
        {
            get { return this._Entity.ChkJpcl; }
            set { this._Entity.ChkJpcl = value; this.RaisePropertyChanged(() => this.ChkJpcl); }
        }
        public bool ChkDLF
        {
            get { return this._Entity.ChkDLF; }
            set { this._Entity.ChkDLF = value; this.RaisePropertyChanged(() => this.ChkDLF); }
        }

        /// <summary>
        /// Read-only, with no setter and no notification here, so a change to _Entity.ZBCL reaches
        /// bindings only if something else raises a change for zbclEnable.
        /// </summary>
        public bool zbclEnable
        {
            get { return this._Entity.ZBCL; }
        }
        /// <summary>
        /// Works like zbclEnable but reads _Entity.DLF; the property name and the field name
        /// differ.
        /// </summary>
        public bool dlfEnable
        {
            get { return this._Entity.DLF; }
        }
    }
}
