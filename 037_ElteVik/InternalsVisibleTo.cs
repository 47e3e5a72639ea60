// The tests call the add-in's internal classes (ComFunction, Globals).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ElteVik.Tests")]
