namespace TalreNex.Controls
{
    public partial class WhiteBlueButton
    {
        /// <summary>
        /// Designer part of the button (missing); the constructor sets every property, as in
        /// BlueButton, so this is empty.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
