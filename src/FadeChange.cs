using UnityEngine;

/// <summary>
/// The black cover over every screen. It starts opaque; a script sets isFadeIn or isFadeOut, and
/// the flag turns false once the cover is clear or opaque again.
/// </summary>
public class FadeChange : MonoBehaviour {
	public static bool isFadeIn, isFadeOut;
	private SpriteRenderer fadeSR;
	private float alpha;

	void Start () {
		fadeSR = gameObject.GetComponent<SpriteRenderer>();
		alpha = 1.0f;
		fadeSR.color = new Color(0, 0, 0, alpha);
	}

	void Update () {
		// A step of 0.04 ends a whole fade in 25 frames.
		if (isFadeIn) {
			alpha -= 0.04f;
			if (alpha <= 0) {
				alpha = 0;
				isFadeIn = false;
			}
		} else if (isFadeOut) {
			alpha += 0.04f;
			if (alpha >= 1) {
				alpha = 1;
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color(0, 0, 0, alpha);
	}
}
