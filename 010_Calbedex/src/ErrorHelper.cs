/*
 * Turns an HRESULT into an exception: one listed code raises an IOException carrying that code,
 * and any other nonzero code raises a plain Exception.
 */
using System;

internal static class ErrorHelper
{
    public static void ThrowForHResult(int hresult)
    {
        switch (hresult)
        {
            case -2147024784:
                throw new System.IO.IOException("Unexpected HRESULT error code: " + hresult.ToString(), hresult);
            default:
                // Zero falls through without throwing.
                if (hresult != 0)
                {
                    throw new System.Exception("Unexpected HRESULT error code: " + hresult.ToString());
                }
                break;
        }
    }
}
