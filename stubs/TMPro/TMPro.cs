// Part of the Unity engine stand-in: TextMeshPro (TMP_Text, TextMeshPro, TextMeshProUGUI) as plain text holders; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		string m_text = "";
		public virtual string text { get => m_text; set => m_text = value ?? ""; }
		public float fontSize = 36;
		public void SetText(string sourceText) => text = sourceText;
		/// <summary>Replaces {0} (with an optional :format such as {0:2}, read as decimals) by the number.</summary>
		public void SetText(string sourceText, float arg0) => text = System.Text.RegularExpressions.Regex.Replace(sourceText, @"\{0(?::(\d+))?\}", m => arg0.ToString("F" + (m.Groups[1].Success ? m.Groups[1].Value : "0")));
	}

	/// <summary>World-space text; not a UI raycast target.</summary>
	public class TextMeshPro : TMP_Text
	{
		public TextMeshPro() { raycastTarget = false; }
	}

	public class TextMeshProUGUI : TMP_Text { }
}
