// Stand-in for NGUI, the user-interface plug-in, which no registry serves: the widgets that the
// scripts in src/ use, with the alpha, sprite name and text that they set. It draws nothing.
using UnityEngine;

public class UIRect : MonoBehaviour {
	public float alpha=1;
}

public class UIPanel : UIRect {
}

public class UISprite : UIRect {
	public string spriteName;
}

public class UILabel : UIRect {
	public string text;
}

/// <summary>
/// Fades the widget on its own object: forward shows it (alpha 1), reverse hides it (alpha 0).
/// The fade completes at once.
/// </summary>
public class TweenAlpha : MonoBehaviour {

	public void PlayForward()
	{
		gameObject.GetComponent<UIRect>().alpha=1;
	}

	public void PlayReverse()
	{
		gameObject.GetComponent<UIRect>().alpha=0;
	}
}
