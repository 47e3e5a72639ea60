// Written for TorveRex.Bizlogic: the result of FileAuthorHelper (author and last editor of
// a PDF or Word file), written from FileAuthorHelper's use of it.
using System;

namespace TorveRex.Bizlogic.Helper
{
    public class FileAuthorInfo
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string Author { get; set; }
        public string LastModifiedBy { get; set; }
        public DateTime? LastModifiedTime { get; set; }
    }
}
