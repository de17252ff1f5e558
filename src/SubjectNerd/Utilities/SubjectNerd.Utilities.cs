/*
 * Defines ReorderableAttribute, a UnityEngine.PropertyAttribute placed on serialized fields so
 * that an editor drawer can read its settings. It carries three settings, a header string and two
 * flags. Each is stored in a private field and exposed by a property with a public getter and a
 * protected setter. Because the setters are protected, only this class or a subclass can change
 * the values. Named arguments in [Reorderable(...)] cannot set them, since C# requires those
 * targets to be public and read-write.
 */
namespace SubjectNerd.Utilities {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000CE")]
	public class ReorderableAttribute : UnityEngine.PropertyAttribute {
		/// <summary>
		/// Backing store for ElementHeader; it is null unless set.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000572")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1CFD48", Offset = "0x1CFD48")]
		private string elementHeader;

		/// <summary>
		/// Backing store for HeaderZeroIndex; it is false unless set.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000573")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1CFD58", Offset = "0x1CFD58")]
		private bool headerZeroIndex;

		/// <summary>
		/// Backing store for ElementSingleLine; it is false unless set.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000574")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xD")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1CFD68", Offset = "0x1CFD68")]
		private bool elementSingleLine;

		[Il2CppDummyDll.TokenAttribute(Token = "0x1700000F")]
		public string ElementHeader { [Il2CppDummyDll.TokenAttribute(Token = "0x600046D")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364068", Offset = "0x364068", VA = "0x364068")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D268C", Offset = "0x1D268C")] get { return default(string); } [Il2CppDummyDll.TokenAttribute(Token = "0x600046E")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364070", Offset = "0x364070", VA = "0x364070")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D269C", Offset = "0x1D269C")] protected set {} }

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000010")]
		public bool HeaderZeroIndex { [Il2CppDummyDll.TokenAttribute(Token = "0x600046F")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364078", Offset = "0x364078", VA = "0x364078")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D26AC", Offset = "0x1D26AC")] get { return default(bool); } [Il2CppDummyDll.TokenAttribute(Token = "0x6000470")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364080", Offset = "0x364080", VA = "0x364080")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D26BC", Offset = "0x1D26BC")] protected set {} }

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000011")]
		public bool ElementSingleLine { [Il2CppDummyDll.TokenAttribute(Token = "0x6000471")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364088", Offset = "0x364088", VA = "0x364088")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D26CC", Offset = "0x1D26CC")] get { return default(bool); } [Il2CppDummyDll.TokenAttribute(Token = "0x6000472")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x364090", Offset = "0x364090", VA = "0x364090")]
		[Il2CppDummyDll.AttributeAttribute(Name = "CompilerGeneratedAttribute", RVA = "0x1D26DC", Offset = "0x1D26DC")] protected set {} }
	}
}
