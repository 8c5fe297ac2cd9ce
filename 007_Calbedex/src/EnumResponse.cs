/// <summary>
/// Entity wrapping a single ResponseKind value returned as a response.
/// </summary>
internal sealed class EnumResponse : EntityBase
{
    public ResponseKind ResponseEnum;
}
