/* Stand-in for the Windows shell32.dll on Linux/Mono: only the functions the suite's programs
   call through DllImport. Mapped by a dllmap (dll="shell32.dll" target="libshell32.so") in the
   program's .config.
   SHChangeNotify: tells the Windows shell that file associations changed; there is no shell to
   tell here, so it does nothing (it returns nothing on Windows either). */
void SHChangeNotify(unsigned int wEventId, unsigned int uFlags, void *dwItem1, void *dwItem2)
{
    (void)wEventId; (void)uFlags; (void)dwItem1; (void)dwItem2;
}
