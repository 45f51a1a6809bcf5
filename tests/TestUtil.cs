using System;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SView5.Tests
{
	/// <summary>Reaches the program's private members the way its own handlers use them.</summary>
	static class TestUtil
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call(object target, string name, params object[] args)
		{
			Type t = target as Type ?? target.GetType();
			MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
			try
			{
				return m.Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static T Get<T>(object target, string name)
		{
			Type t = target as Type ?? target.GetType();
			return (T)t.GetField(name, All).GetValue(target is Type ? null : target);
		}

		public static void Set(object target, string name, object value)
		{
			Type t = target as Type ?? target.GetType();
			t.GetField(name, All).SetValue(target is Type ? null : target, value);
		}
	}
}
