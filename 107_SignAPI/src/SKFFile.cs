/*
 * Reads a named file's whole contents from an application handle through SKFAPI: it queries the
 * file's size, then reads that many bytes from offset zero. Any failure is recorded in GlobalError
 * and returned as null.
 */
using System;
using System.Text;

namespace SignAPI
{
    class SKFFile
    {
        SKFAPI skf = null;
        string fileName = null;
        IntPtr happ = IntPtr.Zero;
        public SKFFile(SKFAPI skf, IntPtr happ, string fileName)
        {
            this.skf = skf;
            this.fileName = fileName;
            this.happ = happ;
        }
        ~SKFFile()
        { }

        public byte[] GetSealData()
        {
            if(null == skf)
            {
                GlobalError.SetError(ErrorInfo.INIT_PROVIDER_ERROR);
                return null;
            }

            // The default code page bytes of the name are passed to both SKF calls.
            byte[] fileName_asc = Encoding.Default.GetBytes(this.fileName);

            FILEATTRIBUTE FileInfo = new FILEATTRIBUTE();
            UInt64 ret =  skf.SKF_GetFileInfo(this.happ, fileName_asc, ref FileInfo);
            if (0 != ret)
            {
                GlobalError.SetError(ErrorInfo.GET_SEALINFO_ERROR);
                return null;
            }
            byte[] fileData = new byte[FileInfo.FileSize];
            // pulLen starts as the reported size and is passed to the read by reference.
            UInt32 pulLen = FileInfo.FileSize;
            ret = skf.SKF_ReadFile(this.happ, fileName_asc, 0//uint offset, 
                    , FileInfo.FileSize//UInt32 size
                    , fileData, ref pulLen
                    );
            // Query and read failures share GET_SEALINFO_ERROR.
            if (0 != ret)
            {
                GlobalError.SetError(ErrorInfo.GET_SEALINFO_ERROR);
                return null;
            }
            return fileData;
        }

        public string NAME { get { return this.fileName; } }
    }
}
