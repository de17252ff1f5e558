// Part of the Unity engine stand-in: uGUI (UnityEngine.UI) and the event system (UnityEngine.EventSystems); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
	}

	/// <summary>blocksRaycasts applies to the children (EventSystem.RaycastAll honours it).</summary>
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
		/// <summary>Whether an enabled group on t or above it turns ray casts off.</summary>
		internal static bool Blocks(Transform t)
		{
			for (; t != null; t = t.parent)
				foreach (var g in t.gameObject.GetComponents<CanvasGroup>()) if (g.enabled && !g.blocksRaycasts) return true;
			return false;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position { get; set; }
	}

	/// <summary>A hit of RaycastAll (the game only counts them).</summary>
	public struct RaycastResult
	{
	}

	/// <summary>
	/// current: the first EventSystem enabled. RaycastAll: a result for every active, enabled Graphic with raycastTarget whose rect
	/// (transform position ± sizeDelta × lossyScale / 2, read as screen pixels) holds the pointer and no CanvasGroup above blocks raycasts.
	/// </summary>
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }

		void OnEnable() { if (current == null) current = this; }
		void OnDisable() { if (current == this) current = null; }

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			foreach (UnityEngine.UI.Graphic g in Engine.Find(typeof(UnityEngine.UI.Graphic), false))
				if (g.enabled && g.raycastTarget && g.transform is RectTransform rt && rt.Contains(eventData.position) && !CanvasGroup.Blocks(g.transform))
					raycastResults.Add(new RaycastResult());
		}
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public void SetNativeSize() { }
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : MonoBehaviour
	{
		bool m_Interactable = true;
		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
	}

	public class Button : Selectable
	{
	}

	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
	}
}
