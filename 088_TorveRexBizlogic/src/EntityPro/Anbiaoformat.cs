/*
 * Wraps a list of result items in a settable property; the list stays null until a caller assigns
 * one.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    public class Anbiaoformat
    {
        private List<QBCheckResultItem> _sites;

        public List<QBCheckResultItem> sites
        {
            get { return _sites; }
            set { _sites = value; }
        }
    }
}
