// Test input small.dll: exports SmallOne and SmallTwo, imports KERNEL32.dll only. Built with
// x86_64-w64-mingw32-gcc -shared -nostdlib -O2 -s -o small.dll small.c -lkernel32 -Wl,-e,DllMainCRTStartup
#include <windows.h>
__declspec(dllexport) int SmallOne(void) { return 1; }
__declspec(dllexport) DWORD SmallTwo(void) { return GetTickCount(); }
BOOL WINAPI DllMainCRTStartup(HINSTANCE h, DWORD r, LPVOID p) { return TRUE; }
