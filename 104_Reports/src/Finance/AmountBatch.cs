/*
 * Holds a name together with a list of decimal amounts; it has no behavior.
 */
using System.Collections.Generic;

namespace Finance
{
    class AmountBatch
    {
        public string Name;
        public List<decimal> Amounts;
    }

}
