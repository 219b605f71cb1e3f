/*
 * Shows one character cell by loading every sprite under Images/ and assigning the one named font_
 * plus the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharChip : MonoBehaviour {

	public void SetChar(int idx) {
		string imgname = "font_" + idx;
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		Sprite[] allSprites = Resources.LoadAll<Sprite>("Images/");
		// If no sprite has that name, Array.Find returns null and the cell shows nothing.
		Sprite sprite = System.Array.Find(allSprites, s => s.name.Equals(imgname));
		renderer.sprite = sprite;
	}
}
