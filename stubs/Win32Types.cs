// Stand-in for the Win32 types the module's code names in the global namespace: HWND__ is an
// opaque window handle; the RAS structures are raw buffers read at fixed byte offsets.
using System.Runtime.InteropServices;

public struct HWND__ { }

[StructLayout(LayoutKind.Sequential, Size = 2924)]
public struct tagRASENTRYA { }

[StructLayout(LayoutKind.Sequential, Size = 540)]
public struct tagRASCREDENTIALSA { }
