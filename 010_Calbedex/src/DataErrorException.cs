using System;

/// <summary>Thrown by the LZMA decoder (CryptoHeader) on corrupt input (written for this project from that caller).</summary>
internal sealed class DataErrorException : Exception
{
}
