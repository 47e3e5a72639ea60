// Own code written for the build: the V3 quantity API's enums (namespace DB.Enum), which no part holds.
// Members are the ones the code names (none, for some); the rest of each list is not known.
namespace BriraLin.GclZaojiaAPIV3.DB.Enum
{
    /// <summary>Kind of a filter or filter status.</summary>
    public enum FilterType { List, Tree }

    /// <summary>Kind of a quantity combination.</summary>
    public enum QuantityType { XmqdCombination }

    /// <summary>Which library (quota/bill) an item or project uses.</summary>
    public enum LibraryId { }

    /// <summary>Specialty of the project; Unknown is replaced by CivilEngineering.</summary>
    public enum SpecialtyType { Unknown, CivilEngineering }

    /// <summary>Pricing method of the project.</summary>
    public enum JiJiaType { }

    /// <summary>How the cost project is opened by the quantity program.</summary>
    public enum ZaojiaOpenType { Share }

    /// <summary>Measurement mode of a workset.</summary>
    public enum ZuofaMode { }

    /// <summary>How the quantity program's answer to a request came out.</summary>
    public enum FeedbackState { }
}
