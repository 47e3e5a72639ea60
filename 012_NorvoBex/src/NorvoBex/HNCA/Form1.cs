/*
 * Holds the ActiveX wrapper control, created in InitializeComponent, in a public field for
 * callers.
 */
using System.Windows.Forms;

namespace NorvoBex.HNCA
{
    public partial class Form1 : Form
    {
        public AxHncaCtrlLib.AxHncaCtrl axHncaCtrl1;
        public Form1()
        {
            InitializeComponent();
        }
    }
}
