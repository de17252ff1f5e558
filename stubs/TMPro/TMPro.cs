// Part of the Unity engine stand-in: TextMeshPro (TMP_Text, TextMeshPro, TextMeshProUGUI) as plain text holders; nothing is drawn.
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : Graphic
	{
		string m_text = "";
		public virtual string text { get => m_text; set => m_text = value ?? ""; }
		public void SetText(string sourceText) => text = sourceText;
	}

	/// <summary>World-space text; not a UI raycast target.</summary>
	public class TextMeshPro : TMP_Text
	{
		public TextMeshPro() { raycastTarget = false; }
	}

	public class TextMeshProUGUI : TMP_Text { }
}
