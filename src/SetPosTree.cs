/*
 * Lays out character previews in a row under parent, one per hat slot from 0 to 299, spaced 350
 * units apart on x at depth 530. Slots that already have a child named Hat{n}_{n} are only moved,
 * so running it again repositions them without creating new previews.
 */
using System;
using UnityEngine;

public class SetPosTree : MonoBehaviour
{
	[ContextMenu("Reposition")]
	public void RePos()
	{
		this.resize();
	}

	[ContextMenu("Resize")]
	public void resize()
	{
		// slot walks 0 to 299 and placed counts previews placed, so each placed preview sits
		// 350 units right of the last.
		int slot = 0;
		int placed = 0;
		do
		{
			bool missing = true;
			string hat = "Hat" + slot;
			// A child named Hat{n}_{n} marks a slot that is already built; its x is the parent's x
			// plus placed times 350, so the third placed preview sits 700 over.
			for (int i = 0; i < this.parent.childCount; i++)
			{
				if (this.parent.GetChild(i).name == hat + "_" + slot)
				{
					missing = false;
					this.parent.GetChild(i).localPosition = new Vector3(this.parent.localPosition.x + placed * 350, this.parent.localPosition.y, 530f);
					placed++;
				}
			}
			if (missing)
			{
				// Slot 0 reuses the first existing child by renaming it instead of instantiating a
				// new one.
				if (hat == "Hat0")
				{
					this.parent.GetChild(0).localPosition = new Vector3(this.parent.localPosition.x + placed * 350, this.parent.localPosition.y, 530f);
					this.parent.GetChild(0).name = hat + "_" + slot;
					placed++;
				}
				else
				{
					GameObject preview = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Menu"), this.parent);
					preview.transform.localPosition = new Vector3(this.parent.localPosition.x + placed * 350, this.parent.localPosition.y, 0f);
					for (int j = 0; j < this.parent.childCount; j++)
					{
						if (this.parent.GetChild(j).name == hat)
						{
							// Hides any child named exactly Hat{n} before the new preview resizes
							// that part.
							this.parent.GetChild(j).gameObject.SetActive(false);
						}
					}
					preview.GetComponent<CharacterMenuPos>().ResizePart(hat);
					preview.SetActive(true);
					preview.transform.localPosition = new Vector3(this.parent.localPosition.x + placed * 350, this.parent.localPosition.y, 530f);
					preview.transform.name = hat + "_" + slot;
					placed++;
				}
			}
			slot++;
		}
		while (slot < 300);
	}

	[SerializeField]
	private Transform parent;
}
