// Stands in for XceedZipLib.XceedZipClass (the Xceed Zip COM component), with the properties the callers
// set. The component's licence check stays in force: no key is valid here, so License refuses and the
// zip operations answer "not licensed".
using System.Collections.Generic;

namespace XceedZipLib
{
    public class XceedZipClass
    {
        public string ZipFilename { get; set; }
        public string FilesToProcess { get; set; }
        public string UnzipToFolder { get; set; }
        public bool ProcessSubfolders { get; set; }
        public bool PreservePaths { get; set; }
        public bool SkipIfExisting { get; set; }
        public bool SkipIfNotExisting { get; set; }
        public bool SkipIfOlderDate { get; set; }
        public bool SkipIfOlderVersion { get; set; }
        public string DecryptionPassword { get; set; }

        public bool License(string key)
        {
            return false;
        }

        /// <summary>The names of the entries in ZipFilename; refused, as the component is not licensed.</summary>
        public List<string> ListZipContents()
        {
            NotLicensed();
            return null;
        }

        /// <summary>Extracts FilesToProcess from ZipFilename; refused, as the component is not licensed.</summary>
        public void Unzip()
        {
            NotLicensed();
        }

        private static void NotLicensed()
        {
            throw new System.Runtime.InteropServices.COMException("Xceed Zip: the component is not licensed.");
        }
    }
}
