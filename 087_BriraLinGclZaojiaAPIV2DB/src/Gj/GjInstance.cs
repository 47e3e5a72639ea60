// Own code written for the build: the V2 element instance sent back to the quantity program (049 holds the V3
// one); V2 callers read its element ids.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV2.DB.Gj
{
    [DataContract]
    [Serializable]
    public class GjInstance
    {
        [DataMember]
        public List<string> LstPdbID { get; set; }
    }
}
