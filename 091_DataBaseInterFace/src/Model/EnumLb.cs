namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Kinds of Dwgc.Lb that 071's region importers (dornevikshuili40, zenbeno30) compare with. The import gives a project
    /// 1, a single project 2 and a unit project 3 (new Dwgc(lb)); nothing in the repo gives Ly's number: 4 is chosen,
    /// apart from those three.
    /// </summary>
    public enum EnumLb
    {
        Ly = 4
    }
}
