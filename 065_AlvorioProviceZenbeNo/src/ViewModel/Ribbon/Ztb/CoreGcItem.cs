// Own code written for the build: a unit work of a bid section, as the province's bid-file view models list it
// (CreateJyKzjViewModel, CreateZbViewModel_Hun, CreateGbgfViewModel_Hun, CreateTbViewModel20_Hun: LstGcTb, SelGc, Ztb_Flag);
// no part holds it. Only the members they read: the section code a choice is found by, the unit work's
// property sheet, and the unit works under it.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public class CoreGcItem
    {
        /// <summary>The bid section's code (标段编码).</summary>
        public string BDBm { get; set; }

        /// <summary>Which bid interface file is made for it (a switch_flag value); none means 工程量清单.</summary>
        public int? Ztb_Flag { get; set; }

        /// <summary>The unit work's properties, whose texts the bid file carries.</summary>
        public List<ZaoJia_Property> Props { get; set; } = new List<ZaoJia_Property>();

        /// <summary>The unit works under this one.</summary>
        public List<CoreGcItem> Children { get; set; } = new List<CoreGcItem>();
    }
}
