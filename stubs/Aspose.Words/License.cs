// Stand-in for Aspose.Words' License (a paid library that may not be used here). There is no licence:
// SetLicense refuses as the library does when the licence file is not found, so the caller's own error path runs.
using System.IO;

namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
            throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
        }
    }
}
