/*
 * Replaces the XML generation and import steps inherited from CreateXml with versions that do
 * nothing. The three public entry points return true without reading their arguments or writing
 * any XML. The protected builders have empty bodies.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using System.Xml;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
   public  class CreateXml_ms:CreateXml
    {
       /// <summary>
       /// Returns true for any input, including null or empty lists, so callers see success.
       /// </summary>
       public  override bool CreateZB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFiles, string Seldq)
        {
            return true;
        }

       protected override void Create_ProjectInfo(List<ZaoJia_Gc> lstGc)
       {
       }

       protected override void CreateZB_Dwgc(ZaoJia_Property gc)
       {
       }

       protected override void Create_Qdxm(ZaoJia_Property gc)
       {
       }

       protected void Create_qdmx(ZaoJia_GC_Zhys fbqd, XmlElement xmlqdhzmx)
       {
       }

       public override bool CreateTB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFiles, string Seldq, bool isTB)
       {
           return true;
       }

       /// <summary>
       /// The passed XmlDocument and view model are left untouched, whatever they contain.
       /// </summary>
       public override bool AcceptZbDwgc(ZaoJia_Property dwgc, string dwgcbh, XmlDocument xmlDoc, ReceiveZbViewModel receiveZbViewModel, FileExt fileExt)
       {
           return true;
       }
    }
}
