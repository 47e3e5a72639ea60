// Lets the tests in tests/CertPdf.Tests reach the internal bridge to the native core.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CertPdf.Tests")]
