/*
 * Forms the top of a three-level tree: each instance holds four strings and a list of TechPDFFile,
 * and each TechPDFFile in turn holds its own list of TechPDFDetail.
 */
using System.Collections.Generic;
namespace TorveRex.Bizlogic.@global;

public class TechFileInfo
{
    private string zipGuid;

    private string checkGuid;

    private string techFileCatalog;

    private string techFileNodeName;

    /// <summary>
    /// Left null until TechPDFFileList is set; the setter stores the list reference itself, so
    /// later changes through either reference are seen by both.
    /// </summary>
    private List<TechPDFFile> techPDFFileList;

    public string ZipGuid
    {
        get
        {
            return zipGuid;
        }
        set
        {
            zipGuid = value;
        }
    }

    public string CheckGuid
    {
        get
        {
            return checkGuid;
        }
        set
        {
            checkGuid = value;
        }
    }

    public string TechFileCatalog
    {
        get
        {
            return techFileCatalog;
        }
        set
        {
            techFileCatalog = value;
        }
    }

    public string TechFileNodeName
    {
        get
        {
            return techFileNodeName;
        }
        set
        {
            techFileNodeName = value;
        }
    }

    public List<TechPDFFile> TechPDFFileList
    {
        get
        {
            return techPDFFileList;
        }
        set
        {
            techPDFFileList = value;
        }
    }
}
