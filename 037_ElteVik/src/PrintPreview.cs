// PrintPreview, missing from the first commit. Written from its caller (the
// ribbon's Print button, which shows it modally): a preview of the active document's text with a
// Print button.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElteVik
{
    public class PrintPreview : Form
    {
        private readonly PrintDocument printDocument = new PrintDocument();
        private string text = "";
        private int printed;

        public PrintPreview()
        {
            Text = "Print preview";
            Width = 800;
            Height = 600;
            var doc = Globals.ThisAddIn.Application.ActiveDocument;
            if (doc != null) text = doc.Content.Text;
            printDocument.BeginPrint += (s, e) => printed = 0;
            printDocument.PrintPage += PrintDocument_PrintPage;
            Button print = new Button { Text = "Print", Dock = DockStyle.Top };
            print.Click += (s, e) => printDocument.Print();
            Controls.Add(new PrintPreviewControl { Document = printDocument, Dock = DockStyle.Fill });
            Controls.Add(print);
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericSerif, 11))
            {
                int chars, lines;
                e.Graphics.MeasureString(text.Substring(printed), font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
                e.Graphics.DrawString(text.Substring(printed, chars), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                printed += chars;
                e.HasMorePages = printed < text.Length;
            }
        }
    }
}
