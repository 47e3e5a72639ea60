// Own code written for the build: the two- and three-argument forms of the print-source tag that 065's print
// rows use (Dwhz_Print, PrintModel's Qtxm_Print). A row's column is a value (source type 2) of no particular
// report (0), as the column tags written in four arguments mostly say; the three-argument form also names the
// kind of model the row is (PrintSourceModelType).
namespace Alvorio.WPF.ZaoJia.Common.Attributes
{
    public partial class PrintSourceAttribute
    {
        public PrintSourceAttribute(string _disName, string _sourceName)
            : this(_disName, _sourceName, 2, 0)
        {
        }

        public PrintSourceAttribute(string _disName, string _sourceName, PrintSourceModelType _modelType)
            : this(_disName, _sourceName)
        {
            ModelType = _modelType;
        }

        /// <summary>The kind of model the tagged row is.</summary>
        public PrintSourceModelType ModelType { get; set; }
    }

    /// <summary>The kind of model a print row is; ASchemaModel, the one 065's rows name, is a plain row of a report's schema.</summary>
    public enum PrintSourceModelType
    {
        ASchemaModel
    }
}
