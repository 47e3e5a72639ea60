/*
 * Wraps a public list of DezcCol entries, null until assigned.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class ColumnListUi
    {
        public List<DezcCol> DezcColList;
    }
    
}
