// Written for TorveRex.Bizlogic: the project's filled-in values of the bidder's information
// (EptInfor: KeyName, KeyValue, KeyType), which the material pickers save (061 ZiLiaoSelector2: type
// "CXK"; 088 KuaiTouHelper: type "4") and the html forms write back into their fields (061
// HtmlShowForm; KeyType "QD" fields stay locked). The table name follows ProjectInfor/ProjectInforEx.
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>All saved values (KeyName, KeyValue, KeyType).</summary>
        public virtual DataView GetEptInfor()
        {
            return ExecuteDataView("select KeyName,KeyValue,KeyType from EptInfor");
        }

        /// <summary>Saves the value of a key (one row per key).</summary>
        public virtual void SaveEptInfor(string keyName, string keyValue, string keyType)
        {
            ExecuteNonQuery("delete from EptInfor where KeyName=@KeyName", new { KeyName = keyName });
            ExecuteNonQuery("insert into EptInfor (KeyName,KeyValue,KeyType) values (@KeyName,@KeyValue,@KeyType)", new { KeyName = keyName, KeyValue = keyValue, KeyType = keyType });
        }

        /// <summary>Drops the saved values of a type.</summary>
        public virtual void ClearEptInfor(string keyType)
        {
            ExecuteNonQuery("delete from EptInfor where KeyType=@KeyType", new { KeyType = keyType });
        }
    }
}
