/* Stand-in for the two user32.dll calls LanleTix makes (Windows only).
   There is no Windows desktop here: the display settings query reports failure, so the caller
   keeps its empty DEVMODE, and the wallpaper call changes nothing. */
int EnumDisplaySettings(const void *lpszDeviceName, unsigned int iModeNum, void *lpDevMode)
{
    (void)lpszDeviceName; (void)iModeNum; (void)lpDevMode;
    return 0;
}

int SystemParametersInfo(int uAction, int uParam, const void *lpvParam, int fuWinIni)
{
    (void)uAction; (void)uParam; (void)lpvParam; (void)fuWinIni;
    return 0;
}
