// Stand-in for the NGUI widgets and tools the scripts use. Nothing is drawn: a widget keeps what the
// scripts set on it (sprite name, fill, text, alpha) for the start's show command to print.
using UnityEngine;

public static class NGUITools
{
	/// <summary>NGUI's Unity 3.5 path: the object and all its descendants.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActiveRecursively(state);
	}

	public static bool GetActive(GameObject go) { return go != null && go.active; }

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null)
				return found;
		}
		return null;
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	float fill = 1f;

	/// <summary>Kept between 0 and 1, as NGUI does.</summary>
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

	public virtual void MakePixelPerfect() { }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UITable : MonoBehaviour
{
	public bool repositionNow;
}

public class UITexture : MonoBehaviour
{
	public virtual Texture mainTexture { get; set; }
}

/// <summary>A toggling tween, as the scene's are: playing it shows its target when hidden and hides it when shown.</summary>
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;

	public void Play(bool forward) { NGUITools.SetActive(tweenTarget, !NGUITools.GetActive(tweenTarget)); }
}

public class UIDraggablePanel : MonoBehaviour
{
	public void ResetPosition() { }

	public bool RestrictWithinBounds(bool instant) { return false; }
}
