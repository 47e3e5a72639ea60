/*
 * Holds a DwhzItem list in one public field, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class ItemListHolder
    {
        public List<DwhzItem> ListDwhz;
    }
}
