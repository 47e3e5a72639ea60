/*
 * Overrides message handling in the selection view so every message returns true and nothing else
 * happens.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.View
{
    public class SelJjcx_Hun : Alvorio.WPF.ZaoJia.View.Jjcx.SelJjcx
    {
        public override bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }
    }
}
