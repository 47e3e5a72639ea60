/*
 * Forms the middle level of the TechFileInfo tree, pairing two strings with a list of names and a
 * list of TechPDFDetail leaves; both lists are plain reference properties.
 */
using System.Collections.Generic;
namespace TorveRex.Bizlogic.@global;

public class TechPDFFile
{
    private string nodeName;

    private string nodeFileCatalog;

    /// <summary>
    /// Neither list is created here, so both getters return null until set, and callers must assign
    /// a list before adding to it.
    /// </summary>
    private List<string> tenderNameList;

    private List<TechPDFDetail> techPDFDetailList;

    public string NodeName
    {
        get
        {
            return nodeName;
        }
        set
        {
            nodeName = value;
        }
    }

    public string NodeFileCatalog
    {
        get
        {
            return nodeFileCatalog;
        }
        set
        {
            nodeFileCatalog = value;
        }
    }

    public List<string> TenderNameList
    {
        get
        {
            return tenderNameList;
        }
        set
        {
            tenderNameList = value;
        }
    }

    public List<TechPDFDetail> TechPDFDetailList
    {
        get
        {
            return techPDFDetailList;
        }
        set
        {
            techPDFDetailList = value;
        }
    }
}
