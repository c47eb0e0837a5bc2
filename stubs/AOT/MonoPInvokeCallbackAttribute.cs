// Stand-in for Mono's AOT.MonoPInvokeCallbackAttribute, which marks methods native code calls back (src/Online/GameCenterLogin.cs).
using System;

namespace AOT
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}
}
