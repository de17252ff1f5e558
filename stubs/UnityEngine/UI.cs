// Part of the Unity engine stand-in: uGUI (UnityEngine.UI), the event system (UnityEngine.EventSystems) and UnityEvent (UnityEngine.Events); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase { public int GetPersistentEventCount() => 0; }

	/// <summary>Runtime listeners only (they are not copied by Instantiate, as in the engine).</summary>
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public int sortingOrder;
	}

	/// <summary>alpha, interactable and blocksRaycasts apply to the children (EventSystem.RaycastAll and Selectable honour the last two).</summary>
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
		internal static bool Allows(Transform t, Func<CanvasGroup, bool> flag)
		{
			for (; t != null; t = t.parent)
				foreach (var g in t.gameObject.GetComponents<CanvasGroup>()) if (g.enabled) { if (!flag(g)) return false; if (g.ignoreParentGroups) return true; }
			return true;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public abstract class UIBehaviour : MonoBehaviour { public virtual bool IsActive() => isActiveAndEnabled; }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { currentInputModule = eventSystem; }
		internal EventSystem currentInputModule;
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
		public int index, depth, sortingOrder;
	}

	/// <summary>
	/// current: the first EventSystem enabled. RaycastAll: every active, enabled Graphic with raycastTarget whose rect (transform position
	/// ± sizeDelta × lossyScale / 2, read as screen pixels) holds the pointer and no CanvasGroup above blocks raycasts; topmost first
	/// (higher Canvas sortingOrder, then later in the hierarchy). No input module: handlers and onClick are called by the host or tests.
	/// </summary>
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		void OnEnable() { if (current == null) current = this; }
		void OnDisable() { if (current == this) current = null; }

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			var order = new Dictionary<GameObject, int>();
			void Walk(Transform t) { order[t.gameObject] = order.Count; foreach (var c in t.children) Walk(c); }
			foreach (var go in Engine.objects.ToArray()) if (go.transform.parent == null) Walk(go.transform);
			var hits = new List<(UnityEngine.UI.Graphic g, int sort, int idx)>();
			foreach (UnityEngine.UI.Graphic g in Engine.Find(typeof(UnityEngine.UI.Graphic), false))
				if (g.enabled && g.raycastTarget && g.transform is RectTransform rt && rt.Contains(eventData.position) && CanvasGroup.Allows(g.transform, x => x.blocksRaycasts))
					hits.Add((g, g.GetComponentInParent<Canvas>()?.sortingOrder ?? 0, order.TryGetValue(g.gameObject, out int i) ? i : 0));
			foreach (var h in hits.OrderByDescending(h => h.sort).ThenByDescending(h => h.idx))
				raycastResults.Add(new RaycastResult { gameObject = h.g.gameObject, index = raycastResults.Count, depth = h.idx, sortingOrder = h.sort });
		}
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
		public bool raycastTarget = true;
		public Material material;
		public RectTransform rectTransform => transform as RectTransform;
		public Canvas canvas => GetComponentInParent<Canvas>();
	}

	public abstract class MaskableGraphic : Graphic { public bool maskable = true; }

	public class Text : MaskableGraphic
	{
		string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public Sprite sprite;
		public Type type;
		float m_FillAmount = 1;
		public void SetNativeSize() { }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Selectable : UIBehaviour
	{
		bool m_Interactable = true;
		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
		public Graphic targetGraphic;
		public virtual bool IsInteractable() => m_Interactable && CanvasGroup.Allows(transform, g => g.interactable);
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public bool horizontal = true, vertical = true;
	}
}
