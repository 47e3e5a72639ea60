/*
 * A view model built on ClearanceReport. Both import methods return true whatever file paths they
 * are given.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.QingBiao
{
    public class WelrimexViewModel : ClearanceReport
    {
        public bool ImportZBEco(string[] filesJszb)
        {
            return true;
        }
        public bool ImportTBEco(string[] filesJstb)
        {
            return true;
        }
    }
}
