using System.Runtime.CompilerServices;

// App_SignUtility is built on this program's alnedor.Business classes, including the internal LogInternal.
[assembly: InternalsVisibleTo("App_SignUtility")]
