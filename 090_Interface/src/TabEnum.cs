/*
 * Seven tab identifiers, implicitly numbered zero through six in declared order.
 */
namespace Interface
{ 
   public enum TabEnum
    { 
        Gcxx,
        Jjcx, 
        Fbfx, 
        Csxm,
        Qtxm,
        Rcjhz, 
        Gchz
    }
}
