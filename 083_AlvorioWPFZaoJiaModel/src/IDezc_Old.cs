/*
 * Declares a flat set of read-write properties for one resource line: int codes and ids, bool
 * flags, strings, and decimal quantities, prices and coefficients. It has no methods, so an
 * implementer only stores values.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IDezc_Old
    {
        int RcjLb { get; set; }
        int Fbcch { get; set; }
        bool IsFu { get; set; }
        bool IsPbfz { get; set; }
        bool IsPb { get; set; }
        int PbLb { get; set; }
        /// <summary>
        /// The decimal members keep exact base-10 digits rather than binary floating point.
        /// </summary>
        decimal Sl { get; set; }
        int RcjID { get; set; }
        int RcjID_pb { get; set; }
        int RcjLbMx { get; set; }
        bool IsChaiFen { get; set; }
        string Bh { get; set; }
        string Mc { get; set; }
        string Dw { get; set; }
        string Gg { get; set; }
        decimal Dej { get; set; }
        decimal Xxj { get; set; }
        bool IsZg { get; set; }
        bool IsJg { get; set; }
        bool IsJp { get; set; }
        bool IsCetz { get; set; }
        bool IsZstz { get; set; }
        int ScBj { get; set; }
        decimal Scxs { get; set; }
        decimal Dsj { get; set; }
        decimal Tzxs { get; set; }
        decimal JxsDj { get; set; }
        decimal Bgxs { get; set; }
        decimal YTzxs { get; set; }
    }
}
