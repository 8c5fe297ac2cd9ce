using System;

/// <summary>Thrown by the LZMA decoder (CryptoHeader) on corrupt input.</summary>
internal sealed class DataErrorException : Exception
{
}
