/* Stand-in for LockWindowUpdate of Windows' user32.dll, which Mono lacks. On Windows the call
 * only pauses the redrawing of a window; here it does nothing and reports success. The build
 * compiles it into libuser32.so, where Mono looks for "user32.dll". */
int LockWindowUpdate(void *hWndLock)
{
    (void)hWndLock;
    return 1;
}
