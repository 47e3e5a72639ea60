/*
 * Wraps a public list of HiddenItem, null until assigned.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class HiddenItemUi
    {
        public List<HiddenItem> lstHiddenItem;
    }
}
