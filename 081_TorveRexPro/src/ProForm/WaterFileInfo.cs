/*
 * A plain property bag for one file's names, paths, sizes and state; it runs no logic or
 * validation.
 */
namespace TorveRex.Pro.ProForm
{
    public class WaterFileInfo
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }

        public string TempFilePath { get; set; }

        /// <summary>
        /// Nothing here keeps this number in step with the FileSize text.
        /// </summary>
        public long RealSize { get; set; }

        public string FileSize { get; set; }

        public string NowState { get; set; }

        public string DelWaterPDFPath { get; set; }
    }
}
