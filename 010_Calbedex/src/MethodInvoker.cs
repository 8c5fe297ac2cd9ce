/// <summary>
/// The engine is the first argument, so one invoker can serve several engines; arguments and values
/// are passed positionally.
/// </summary>
internal delegate object MethodInvoker(ScriptEngine engine, object[] arguments, float[] values);
