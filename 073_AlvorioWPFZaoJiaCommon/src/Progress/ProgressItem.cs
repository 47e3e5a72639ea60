/*
 * Describes one progress entry for WPF binding and inherits change notification from NotifyBase.
 * Private fields hold an int value, an untyped state object and an indeterminate flag. Lowercase
 * public properties expose the value, number text, title and indeterminate mode.
 */
using System;
using System.Windows;

namespace Progress
{
    internal class ProgressItem : Core.NotifyBase
    {
        private int processValue;
        private object state;
        private bool isIndeterminate;

        public int processvalue
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public String numvalue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public String title
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public bool isindeter
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Has only a getter, so bindings can read it but never write it.
        /// </summary>
        public Visibility Vis_ProgressNum
        {
            get
            {
                return default(Visibility);
            }
        }
    }
}
