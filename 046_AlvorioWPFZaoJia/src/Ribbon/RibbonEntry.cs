/*
 * A minimal change-notifying model with an integer Id and a display name. Each setter calls
 * TriggerChanging before storing the value and TriggerChanged after it, and does nothing when the
 * value is unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Attached;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Ribbon;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class RibbonEntry : ModelBase
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                if ((_Id != value))
                {
                    TriggerChanging("Id");
                    _Id = value;
                    TriggerChanged("Id");
                }
            }
        }

        private string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                // Strings are compared by value, so assigning the same text again, or null over
                // null, raises no notification.
                if ((_DisplayName != value))
                {
                    TriggerChanging("DisplayName");
                    _DisplayName = value;
                    TriggerChanged("DisplayName");
                }
            }
        }
    }
}
