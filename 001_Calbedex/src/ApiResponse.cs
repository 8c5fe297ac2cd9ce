/// <summary>
/// Holds one ResponseCode value in ResponseEnum, on top of whatever ModelBase provides.
/// </summary>
internal sealed class ApiResponse : ModelBase
{
    public ResponseCode ResponseEnum;
}
