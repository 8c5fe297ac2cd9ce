/// <summary>
/// Error code of a failed API call (UploadResult.ErrorCode, ProcessingException context), read from
/// the reply's number. Written for this project; the code names no values.
/// </summary>
internal enum ErrorCodeEnum
{
}
