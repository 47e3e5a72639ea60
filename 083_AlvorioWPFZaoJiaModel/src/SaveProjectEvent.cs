// Own code written for the build: the handler type of XmProject_Data.SaveXM (no part holds it).
namespace Alvorio.WPF.ZaoJia.Model
{
    public delegate void SaveProjectEvent(XmProject_Data xm);
}
