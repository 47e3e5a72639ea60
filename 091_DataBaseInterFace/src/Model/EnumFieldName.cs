namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Amount fields of a record by name: the CreatePdf plug-in's region preparer (043's Pdf_shandongsjk22) writes its
    /// totals into DicData/DicDecData under each member's name, the keys DicDataKey holds (RGF = "Rgf", HJ = "Hj" ...).
    /// </summary>
    public enum EnumFieldName
    {
        Rgf, Clf, Jxf, Glf, Lr, Hj
    }
}
