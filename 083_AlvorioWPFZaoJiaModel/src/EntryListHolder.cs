/*
 * Holds a QtxmList list in one public field, which stays null until assigned.
 */
using System.Collections.Generic;



namespace Alvorio.WPF.ZaoJia.Model
{
    public class EntryListHolder
    {
        public List<QtxmList> QtxmList;
    }
}
