/*
 * Adds IsSameOrSubclassOf<T> as an extension method on any UnityEngine.Component; its body returns
 * false for every input.
 */
namespace DG.Tweening {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000D5")]
	public static class DOTweenAnimationExtensions {
		[Il2CppDummyDll.TokenAttribute(Token = "0x600049F")]
		public static bool IsSameOrSubclassOf<T> (this UnityEngine.Component t)
		{
			return default(bool);
		}
	}
}
