namespace DataBaseInterFace.Model
{
    /// <summary>
    /// One rule of Appendix.xml's DynamicType list, as Import.GetDynamicType reads it: Type names the
    /// rule group, Mc the comma-separated name terms, Lb the value written to the target field, and
    /// WithOrEquals the match mode (0 all terms, 1 any term, 2 the whole name).
    /// </summary>
    public class DynamicType
    {
        public string Type;
        public string Mc;
        public string Lb;
        public int WithOrEquals;
    }
}
