/// <summary>
/// Callback taking a context, object arguments and float values, and returning an object.
/// </summary>
internal delegate object ScriptCallback(bsd context, object[] arguments, float[] values);
