// Stand-in for the C runtime functions the module calls.
using System;

public static class CRuntime
{
    /// <summary>The floating-point control word is not set from managed code: no effect here.</summary>
    public static void _controlfp(uint newControl, uint mask)
    {
    }

    /// <summary>The runtime's answer to an out-of-range access: it ends the operation.</summary>
    public static void _invalid_parameter_noinfo()
    {
        throw new ArgumentOutOfRangeException();
    }
}
