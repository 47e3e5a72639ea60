// Own code written for the build: no part holds HelpEntrance. Written from its users: the views 046 SyBwView,
// 060 TemplateDesignerView and 089 GcxfView place it as a help button (x:Name btnHelp, Margin) in their tool bars,
// and GcxfView disposes it when the view is disposed.
using System;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Views
{
    public class HelpEntrance : Button, IDisposable
    {
        /// <summary>The button holds nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
