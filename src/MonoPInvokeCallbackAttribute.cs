using System;

/// <summary>
/// Takes a Type argument but stores nothing from it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute (Type type) {}
}
