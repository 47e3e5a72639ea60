// Own code written for the build: lets the model's tests reach its internal calculator (QuoteCalculator).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalnoRiaCore.Tests")]
