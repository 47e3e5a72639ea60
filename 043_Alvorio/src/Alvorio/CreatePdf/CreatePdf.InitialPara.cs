/*
 * Keeps a semicolon-separated report list and checks report names against it, so InitialPara must
 * run before isPrintReport can match anything.
 */
using DataBaseInterFace;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Null until InitialPara sets it.
        /// </summary>
        private string fileName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitialPara(string _report)
        {
            this.fileName = _report;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isPrintReport(string reportname)
        {
            if (!string.IsNullOrEmpty(this.fileName) && !string.IsNullOrEmpty(reportname))
            {
                foreach (string str in this.fileName.Split(new char[] { ';' }))
                {
                    // Substring match: with "Sales;Stock", both "Stock" and "Sto" return true.
                    if (str.Contains(reportname))
                    {
                        return true;
                    }
                }
                return false;
            }
            if (string.IsNullOrEmpty(this.fileName) && !string.IsNullOrEmpty(reportname))
            {
                return false;
            }
            // Reached only when reportname is null or empty, which passes whatever fileName holds.
            return true;
        }
    }
}
