// Small working replacement for the NGUI widgets the menu uses: panels with an alpha, labels, sprites
// and the tween that fades a panel's alpha.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : MonoBehaviour {
}

public class UISprite : MonoBehaviour {
}

public class TweenAlpha : MonoBehaviour {
	public float from = 0;
	public float to = 1;
	public float duration = 1;
	int direction;

	public void PlayForward () {
		direction = 1;
	}

	public void PlayReverse () {
		direction = -1;
	}

	void Update () {
		UIPanel panel = GetComponent<UIPanel> ();
		float step = (to - from) * Time.deltaTime / duration;
		if (direction > 0)
			panel.alpha = Math.Min (to, panel.alpha + step);
		if (direction < 0)
			panel.alpha = Math.Max (from, panel.alpha - step);
	}
}
