using Alvorio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// pdf打印类
    /// </summary>
    public partial class CreatePdf : ICreatePdf, IInit
    {
    }
}
