// Namespace that using lines of Program, ViewModel and ValuesController name (092's DataAccess);
// none of its types is used here. Declared empty so the using lines resolve.
namespace DataAccess { }
