/// <summary>
/// Error code of a failed API call (UploadResult.ErrorCode, ProcessingException context), read from
/// the reply's number; no values are named.
/// </summary>
internal enum ErrorCodeEnum
{
}
