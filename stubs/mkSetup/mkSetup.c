/* Stand-in for mkSetup.dll, the S4 dongle driver's setup library (Windows only).
   It holds only the function S4Check calls and reports that no S4 driver is installed. */
unsigned int s4drv_GetDriverInfo(void *pDrvInfo)
{
    (void)pDrvInfo;
    return 1; /* not S4_SUCCESS: no driver */
}
