/// <summary>
/// ModelBase result carrying an added response status.
/// </summary>
internal sealed class ModelResponse : ModelBase
{
    public ResponseStatus ResponseEnum;
}
