/*
 * Turns a nonzero HRESULT into an exception carrying the code in its message; zero returns
 * silently.
 */
using System;
using System.IO;

internal static class HResultHelper
{
    public static void ThrowIfFailed(int hresult)
    {
        // This one code becomes an IOException that also carries the code as its HResult.
        if (hresult == -2147024784)
        {
            throw new IOException(StringResolver.ResolveString(1081584923) + hresult, hresult);
        }

        if (hresult != 0)
        {
            throw new Exception(StringResolver.ResolveString(1081584923) + hresult);
        }
    }
}
