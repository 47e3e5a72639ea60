/*
 * Stores a column's name, key and on/off flags, and tells listeners when the Visible flag flips.
 * Name, Key, IsSet and Default are plain stored values that raise no notification.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class ColSet:ModelBase
    {
        private string _name;
        private string _key;
        private bool _isSet;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        public bool IsSet
        {
            get { return this._isSet; }
            set { this._isSet = value; }
        }


        /// <summary>
        /// Backing delegate for VisibleChanged. The explicit add/remove accessors keep
        /// subscriptions here so the Visible setter can invoke it directly.
        /// </summary>
        private EventHandler visibleChanged;
        public event System.EventHandler VisibleChanged
        {
            add { this.visibleChanged += value; }
            remove { this.visibleChanged -= value; }
        }

        private bool _visible;
        public bool Visible
        {
            get { return this._visible; }
            set
            {
                // Assigning the current value again does nothing, so listeners fire only on a real
                // change, e.g. false to true, and never on true to true.
                if (this._visible != value)
                {
                    this._visible = value;
                    if (this.visibleChanged != null)
                    {
                        this.visibleChanged(this, new EventArgs());
                    }
                }
            }
        }

        private bool _default;

        public bool Default
        {
            get { return _default; }
            set { _default = value; }
        }

    }
}
