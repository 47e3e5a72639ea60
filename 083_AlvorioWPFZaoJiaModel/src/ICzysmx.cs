/*
 * Contract that returns an untyped view per qdlb, loads XmProject_Data with ZaoJia_Property, and
 * shows one ZaoJia_GC_Zhys.
 */
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.Model
{
    public interface ICzysmx
    {
        object GetView(int qdlb);
        void ShowCzysmx(ZaoJia_GC_Zhys zhys);
        void LoadData(XmProject_Data xm, ZaoJia_Property dwgc);
    };
}
