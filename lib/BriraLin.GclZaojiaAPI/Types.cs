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

    /// <summary>The tree filter of a V1 workset (044's YssViewModel takes one).</summary>
    public class TreeFilter : IFilter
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
