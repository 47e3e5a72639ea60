// Own code written for the build: the cost-book price a quantity combination carries (no member is called).
using System;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV3.DB.PriceComposition
{
    [DataContract]
    [Serializable]
    public class ZaojiaPrice
    {
    }
}
