/*
 * Declares an internal contract with one void method that receives an XmData instance.
 */
using DataBaseInterFace.Model;

namespace PdfExport;

internal interface IPdfDataPreparer
{
	void InitDataBeforePdf(XmData xmData);
}
