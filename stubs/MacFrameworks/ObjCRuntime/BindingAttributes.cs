// Stand-in for the macOS Objective-C binding attributes (ObjCRuntime): the markers that binding
// definitions and generated binding classes carry. They only describe; nothing reads them here.
using System;

namespace ObjCRuntime
{
	public enum ArgumentSemantic
	{
		None = -1,
		Assign = 0,
		Copy = 3,
		Retain = 1,
		Weak = Assign,
		Strong = Retain,
	}

	[Flags]
	public enum BindingImplOptions
	{
		GeneratedCode = 1,
		Optimizable = 2,
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class BindingImplAttribute : Attribute
	{
		public BindingImplAttribute(BindingImplOptions options)
		{
			Options = options;
		}

		public BindingImplOptions Options { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class BaseTypeAttribute : Attribute
	{
		public BaseTypeAttribute(Type type)
		{
			BaseType = type;
		}

		public Type BaseType { get; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class StaticAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter)]
	public sealed class NullAllowedAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class DesignatedInitializerAttribute : Attribute
	{
	}
}
