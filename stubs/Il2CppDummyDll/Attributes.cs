// Stand-in for the Il2CppDumper dummy-DLL attributes (Il2CppDummyDll) that mark the decompiled src files.
using System;

namespace Il2CppDummyDll
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TokenAttribute : Attribute
	{
		public string Token;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class FieldOffsetAttribute : Attribute
	{
		public string Offset;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class AddressAttribute : Attribute
	{
		public string RVA;
		public string Offset;
		public string VA;
		public string Slot;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class AttributeAttribute : Attribute
	{
		public string Name;
		public string RVA;
		public string Offset;
	}
}
