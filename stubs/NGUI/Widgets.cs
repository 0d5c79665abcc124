// Stand-in for NGUI's widgets (UIRect, UIWidget, UISprite, UI2DSprite, UILabel, UIPanel): they keep their values.
using UnityEngine;

/// <summary>Base of widgets and panels. Anchors are not modelled: scene builders set sizes and positions.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// <summary>NGUI re-reads the anchor targets here; without anchors there is nothing to refresh.</summary>
	public virtual void ResetAnchors()
	{
	}
}

public class UIWidget : UIRect
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value < 0 ? 0 : value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value < 0 ? 0 : value; }
	}

	/// <summary>Makes the touch area (a BoxCollider2D on the object, if any) as big as the widget.</summary>
	public void ResizeCollider()
	{
		BoxCollider2D box = GetComponent<BoxCollider2D>();
		if (box != null) box.size = new Vector2(mWidth, mHeight);
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UI2DSprite : UIWidget
{
	[SerializeField] Sprite mSprite;

	public Sprite sprite2D
	{
		get { return mSprite; }
		set { mSprite = value; }
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
