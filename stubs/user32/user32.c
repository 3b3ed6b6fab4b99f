/* Stand-in for the two user32 calls of src/NativeWinAPI.cs, which exist on Windows only. Mono
   loads it as libuser32.so from the program's folder. X11 windows have no extended styles, so the
   style reads as 0 and setting it changes nothing. */

int GetWindowLong(void *hWnd, int nIndex)
{
    return 0;
}

int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    return 0;
}
