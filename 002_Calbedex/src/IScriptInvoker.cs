/// <summary>
/// Invokes an array of scripts with one shared array of arguments.
/// </summary>
internal interface IScriptInvoker
{
    void Invoke(bfu[] scripts, object[] arguments);
}
