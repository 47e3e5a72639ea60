/*
 * Form that hosts one ActiveX control, built by InitializeComponent in its constructor.
 */
using System.Windows.Forms;

namespace NorvoBex.CFCA
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
