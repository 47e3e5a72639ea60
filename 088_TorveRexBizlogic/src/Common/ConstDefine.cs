// Written for TorveRex.Bizlogic: the names PopplerPDFSignHelper builds the technical bid's
// signing tree with: the catalog and attachment queries of the project database (tables TechFileCatalog
// and TechAttachFile of the project template), their column names, and the working folders. No part
// gives these values: they were chosen to agree with every use (a root row and section rows of one
// catalog query told apart by row filters, child catalogs by @pid, files by @fileCatalog; "1"/"0" as
// the signed marks, as 052's PopplerPDFSign writes them).
namespace TorveRex.Bizlogic.Common
{
    public static class ConstDefine
    {
        public const string fId = "ID";
        public const string finterId = "InterID";
        public const string fFileCatalog = "FileCatalog";
        public const string fOperatorID = "OperatorID";
        public const string fFileName = "FileName";
        public const string fSIGNSTATUS = "SignStatus";
        public const string fISSIGN = "IsSign";

        /// <summary>The InterID of the catalog section that holds the PDF sub-sections.</summary>
        public const string AutoFileCatalog = "PDFSection";
        /// <summary>Set (attached / signed).</summary>
        public const string AttachFileStatus = "1";
        /// <summary>Not set.</summary>
        public const string AttachFileNotStatus = "0";
        /// <summary>The Name of a file node in the signing tree.</summary>
        public const string NotClick = "NotClick";

        /// <summary>The working folder of the copies to sign, under TBContext.TemplatePath.</summary>
        public const string TemplatePage = "SignPDF";
        /// <summary>The folder of the attachments, under TBContext.TemplatePath (the file is named by its OperatorID).</summary>
        public const string TemplateAttachPath = "Attach\\";
        public const string lineSplit = "\\";
        public const string pdfType = ".pdf";

        /// <summary>All catalog rows; the root and the sections are picked by RowFilterTechRoot / RowFilterTechSection.</summary>
        public const string SearchFileCatalog = "select ID,InterID,ParentID,FileCatalog,OperatorID,CatalogType from TechFileCatalog order by FileCatalog";
        public const string RowFilterTechRoot = "CatalogType='0'";
        public const string RowFilterTechSection = "CatalogType='1'";
        /// <summary>The child catalogs of the section whose InterID is @pid.</summary>
        public const string getChildCatlogByPid = "select ID,InterID,FileCatalog,OperatorID from TechFileCatalog where ParentID=@pid order by FileCatalog";
        /// <summary>The attached files of the catalog @fileCatalog.</summary>
        public const string searchPFDFile = "select FileName,OperatorID,SignStatus,IsSign from TechAttachFile where FileCatalog=@fileCatalog";
        /// <summary>How many PDF sub-section catalogs there are.</summary>
        public const string CountHavePDFflle = "select count(*) from TechFileCatalog where InterID='" + AutoFileCatalog + "'";
    }
}
