// Stand-in for Aspose.Words' Document (a paid library that may not be used here): only the members
// 088's FileAuthorHelper reads. No document can be opened: the constructor refuses, so the
// caller's own error path runs.
using System;
using Aspose.Words.Properties;

namespace Aspose.Words
{
    public class Document
    {
        public Document(string fileName)
        {
            throw new NotSupportedException("Aspose.Words is not available: '" + fileName + "' cannot be opened.");
        }

        public BuiltInDocumentProperties BuiltInDocumentProperties { get; private set; }
    }
}

namespace Aspose.Words.Properties
{
    public class BuiltInDocumentProperties
    {
        public DocumentProperty this[string name]
        {
            get { return null; }
        }
    }

    public class DocumentProperty
    {
        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }
}
