// Own code written for the build: the two helpers ReQzdyViewModel calls by name and does not hold.
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using GalaSoft.MvvmLight.Messaging;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class ReQzdyViewModel
    {
        /// <summary>Asks the user a warning question; OK means yes.</summary>
        protected virtual MessageBoxResult MessageWarningYesNo(string message)
        {
            return MessageBox.Show(message, "提示", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Clears a template row of the total-price file. As with the other clears of this class, the
        /// receivers of the message do the clearing.
        /// </summary>
        protected virtual void ClearAllDmProject(ActionRecord row)
        {
            Messenger.Default.Send<ActionRecord>(row, "ClearAllDmProject");
        }
    }
}
