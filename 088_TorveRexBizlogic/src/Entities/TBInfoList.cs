// Written for TorveRex.Bizlogic: the project's operation log (TBInfoLog\tbInfo.json), written by
// ProjectFileInfo.GenProjectInfoLog and read by the areas' builds (its last 20 items go into the bid's
// CheckContent).
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    public class TBInfoList
    {
        /// <summary>One line per logged operation: time, step and the value logged.</summary>
        public List<string> TBInfoLogItem { get; set; } = new List<string>();
    }
}
