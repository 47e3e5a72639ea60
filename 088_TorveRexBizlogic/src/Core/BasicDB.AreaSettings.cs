// Missing own code of TorveRex.Bizlogic: BasicDB settings the area plug-ins read that no fragment
// declares (InitFromDB fills them from the DQBasicInfo column of the same name).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The member data chosen (hyChoose.xml) goes out with the bid file.</summary>
        public bool SendOutHyData { get; set; }
    }
}
