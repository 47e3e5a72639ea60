// Written from its callers: the PDF seal-control interface of the document-view assembly
// (Alvorio.ZTB.WebControls.EpDocShowCtl, declared nowhere). iWebContext only holds a field of this
// type and calls no member. 088, 095 and 096 name the same interface: it belongs in that assembly's
// own project once one exists, and this file then goes.
namespace Alvorio.ZTB.WebControls.EpDocShowCtl
{
    public interface IPdf
    {
    }
}
