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
		// num walks slots 0 to 299 and num2 counts previews placed, so each placed preview sits
		// 350 units right of the last.
		int num = 0;
		int num2 = 0;
		do
		{
			bool flag = true;
			string hat = "Hat" + num;
			for (int i = 0; i < this.parent.childCount; i++)
			{
				// A child already named "<hat>_<slot>" is just repositioned, so rerunning this
				// creates no duplicates.
				if (this.parent.GetChild(i).name == hat + "_" + num)
				{
					flag = false;
					this.parent.GetChild(i).localPosition = new Vector3(this.parent.localPosition.x + (float)(num2 * 350), this.parent.localPosition.y, 530f);
					num2++;
				}
			}
			if (flag)
			{
				// Hat0 reuses the first child instead of instantiating, renaming it so later runs
				// find it by name.
				if (hat == "Hat0")
				{
					this.parent.GetChild(0).localPosition = new Vector3(this.parent.localPosition.x + (float)(num2 * 350), this.parent.localPosition.y, 530f);
					this.parent.GetChild(0).name = hat + "_" + num;
					num2++;
				}
				else
				{
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Menu"), this.parent);
					gameObject.transform.localPosition = new Vector3(this.parent.localPosition.x + (float)(num2 * 350), this.parent.localPosition.y, 0f);
					// Hides any child named with the bare hat name, leaving only the slot-suffixed
					// copy visible.
					for (int j = 0; j < this.parent.childCount; j++)
					{
						if (this.parent.GetChild(j).name == hat)
						{
							this.parent.GetChild(j).gameObject.SetActive(false);
						}
					}
					CharacterMenuPos component = gameObject.GetComponent<CharacterMenuPos>();
					component.ResizePart(hat);
					gameObject.SetActive(true);
					// The new preview is first placed at depth 0 and only moved to depth 530 after
					// ResizePart and activation.
					gameObject.transform.localPosition = new Vector3(this.parent.localPosition.x + (float)(num2 * 350), this.parent.localPosition.y, 530f);
					gameObject.transform.name = hat + "_" + num;
					num2++;
				}
			}
			num++;
		}
		while (num < 300);
	}

	[SerializeField]
	private Transform parent;
}
