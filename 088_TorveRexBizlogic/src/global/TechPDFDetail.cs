/*
 * Sits at the leaf level of the TechFileInfo tree, holding three strings, FileName, FilePath and
 * SignatureType, each read and written directly through its property with no validation, so all
 * three start null.
 */
namespace TorveRex.Bizlogic.@global;

public class TechPDFDetail
{
    private string fileName;

    private string filePath;

    private string signatureType;

    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }

    public string FilePath
    {
        get
        {
            return filePath;
        }
        set
        {
            filePath = value;
        }
    }

    public string SignatureType
    {
        get
        {
            return signatureType;
        }
        set
        {
            signatureType = value;
        }
    }
}
