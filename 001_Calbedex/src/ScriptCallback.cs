/// <summary>
/// Delegate that takes a ScriptContext, object arguments and float values and returns an object.
/// </summary>
internal delegate object ScriptCallback(ScriptContext context, object[] arguments, float[] values);
