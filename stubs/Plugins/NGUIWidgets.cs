// Stand-in for the NGUI widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIGrid, UISlider, UIToggle, UIButton…): they keep what scripts set.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public Vector2 localSize;
	public Texture mainTexture;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	// The clipped area in the panel's space: the base region moved by the scroll offset.
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
	}
}

public class UIScrollView : MonoBehaviour
{
}

// Nothing scrolls here: Recenter only picks the active child nearest to the centre of the panel's clip region.
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	public void Recenter()
	{
		UIPanel panel = null;
		for (Transform t = transform; t != null && panel == null; t = t.parent)
		{
			panel = t.GetComponent<UIPanel>();
		}
		Transform space = panel != null ? panel.transform : transform;
		Vector3 centre = Vector3.zero;
		if (panel != null)
		{
			Vector4 region = panel.finalClipRegion;
			centre = new Vector3(region.x, region.y, 0f);
		}
		centeredObject = null;
		float nearest = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			float distance = (space.InverseTransformPoint(child.position) - centre).sqrMagnitude;
			if (child.gameObject.activeSelf && distance < nearest)
			{
				nearest = distance;
				centeredObject = child.gameObject;
			}
		}
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;
	public int numberOfSteps;
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;

	// Between 0 and 1; with two or more steps it snaps to the nearest step.
	public float value
	{
		get
		{
			if (numberOfSteps > 1)
			{
				return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			}
			return mValue;
		}
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIButton : MonoBehaviour
{
}
