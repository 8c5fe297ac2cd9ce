/// <summary>
/// Script call signature that takes a context, object arguments and a float array, and returns an
/// object.
/// </summary>
internal delegate object ScriptInvokeDelegate(ScriptContext context, object[] arguments, float[] numbers);
