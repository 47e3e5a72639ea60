// Own code written for the build: the contract QuantityCombinationBase implements (members from the base class).
using System;

namespace BriraLin.GclZaojiaAPIV3.DB.QuantityCombination
{
    public interface IQuantityCombination
    {
        Guid Id { get; set; }
        string Name { get; set; }
        double Value { get; set; }
        double UserValue { get; set; }
        string Unit { get; set; }
        double Price { get; set; }
        double UnitPrice { get; set; }
        string DwgcGuid { get; set; }
        BriraLin.GclZaojiaAPIV3.DB.Enum.QuantityType QuantityType { get; }
        IQuantityCombination Clone();
    }
}
