using System;
using System.Windows.Forms;

namespace App_EncryptUtility
{
    static class Program
    {
        // Creates FormMain with the command-line args, as its constructor expects.
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(args));
        }
    }
}
