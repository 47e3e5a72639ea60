// Own code written for the build: the V1 quantity API's types that the model parts name (their V2/V3
// counterparts stand in 087 and 049). No member of them is called.
using System;

namespace BriraLin.GclZaojiaAPI.DB
{
    [Serializable]
    public class Workset
    {
    }

    [Serializable]
    public class ProjectInfo
    {
    }
}

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    public interface IFilter
    {
    }
}

namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{
    public interface IQuantityCombination
    {
    }
}

namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    /// <summary>Measurement mode of a workset.</summary>
    public enum ZuofaMode { }
}
