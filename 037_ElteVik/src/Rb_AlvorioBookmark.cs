/*
 * Handles the clicks on the ElteVik ribbon group in Word, and each handler opens a modal dialog.
 * The designer half of this partial class wires each button's Click event to one of these handlers
 * and wires Load to an empty one. The Upload button and both barcode buttons reuse ParameterWindow
 * and differ only in the string passed to its constructor.
 */
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik
{
    public partial class Rb_AlvorioBookmark
    {


        /// <summary>
        /// Runs when the ribbon loads and does nothing, so all work starts from the click handlers.
        /// </summary>
        private void Rb_AlvorioBookmark_Load(object sender, RibbonUIEventArgs e)
        {

        }


        private void Form_Click(object sender, RibbonControlEventArgs e)
        {

            if ((System.DateTime.Now.Year == 2020 && System.DateTime.Now.Month <= 4) ||
                (System.DateTime.Now.Year == 2020 && System.DateTime.Now.Month == 5 && System.DateTime.Now.Day <= 1))
            {
                Form frm = new PluginEndpointInfo();
                // ShowDialog blocks this handler until the user closes the form.
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("Plugin has been finished.");
            }
            
        }





        private void Print_Click(object sender, RibbonControlEventArgs e)
        {
            Form frm = new PrintPreview();
            frm.ShowDialog();

        }

        private void Upload_Click(object sender, RibbonControlEventArgs e)
        {
            // This is the same form class the barcode buttons open, and only this constructor
            // string tells the three apart.
            Form frm = new ParameterWindow("Select source file");
            frm.ShowDialog();
        }




        private void SetupBarcode__Click(object sender, RibbonControlEventArgs e)
        {
            Form frm = new ParameterWindow("Get Barcode UID");
            frm.ShowDialog();
        }

        private void replaceBarcode__Click(object sender, RibbonControlEventArgs e)
        {
            Form frm = new ParameterWindow("Set Barcode UID");
            frm.ShowDialog();
        }


    }

}
