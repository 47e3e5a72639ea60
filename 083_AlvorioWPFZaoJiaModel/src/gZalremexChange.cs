/*
 * Tracks eight independent boolean flags that the constructor clears; IsNoChange reports whether
 * any of them has been set.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class gZalremexChange
    {
        public bool gP1Jqfs { get; set; }
        public bool gRgFxfdl { get; set; }
        public bool gRgDjtc { get; set; }
        public bool gClFxfdl { get; set; }
        public bool gClDjtc { get; set; }
        public bool gJxFxfdl { get; set; }
        public bool gJxDjtc { get; set; }
        public bool gCbfl { get; set; }

        public gZalremexChange()
        {
            gCbfl = false;
            gClDjtc = false;
            gClFxfdl = false;
            gJxDjtc = false;
            gJxFxfdl = false;
            gP1Jqfs = false;
            gRgDjtc = false;
            gRgFxfdl = false;
        }

        /// <summary>
        /// Returns true as soon as any single flag is true (for example, setting only gCbfl gives
        /// true), and false only when all eight are false.
        /// </summary>
        public bool IsNoChange()
        {
            return gCbfl || gClDjtc || gClFxfdl || gJxDjtc || gJxFxfdl || gP1Jqfs || gRgDjtc || gRgFxfdl;
        }
    }
}
