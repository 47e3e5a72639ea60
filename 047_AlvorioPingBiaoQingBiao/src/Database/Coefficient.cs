namespace Alvorio.PingBiao.QingBiao.Database.Coefficient
{
    /// <summary>
    /// Fixed numbers the clearing checks compare with.
    /// </summary>
    public static class Coefficient
    {
        /// <summary>Zero, as a decimal.</summary>
        public const decimal Decimal0 = 0m;
    }
}
