/// <summary>
/// Extends IFlagBase with setting four flag words, combining and clearing.
/// </summary>
internal interface IFlagSet : IFlagBase
{
    void SetFlags(uint first, uint second, uint third, uint fourth);

    uint CombineFlags(uint[] flags);

    void ClearFlags(uint flags);
}
