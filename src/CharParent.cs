using UnityEngine;

public class CharParent : MonoBehaviour {
	static string _decode = " !\"#$%&'()*+,-./0123456789:;<=>?@"+
                            "ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`"+
                            "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿ"+
                            "ﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

	/// <summary>
	/// Existing child chips are reused in order, and new ones are made only past the end. Chips past
	/// the end of the text are left blank. Chips sit 0.08 apart, so the fifth one is at x 0.32.
	/// </summary>
	public void SetText(string text, float tr, float tg, float tb) {
		int cidx = 0;
		foreach (char c in text) {
			GameObject chip = null;
			if (cidx < transform.childCount) {
				chip = transform.GetChild(cidx).gameObject;
			} else {
				GameObject prefab = Resources.Load("Prefabs/CharChip") as GameObject;
				Vector3 pos = new Vector3(cidx * 0.01f * 8.0f, 0.0f, 0.0f);
				chip = (GameObject)Instantiate(prefab);
				chip.transform.parent = transform;
				chip.transform.localPosition = pos;
				chip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			}
			// A character that is not in _decode gives -1 here.
			int idx = _decode.IndexOf(c);
			CharChip cc = chip.GetComponent<CharChip>();
			cc.SetChar(idx);
			chip.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1);
			cidx += 1;
		}
		for (; cidx < transform.childCount; cidx++) {
			transform.GetChild(cidx).GetComponent<CharChip>().SetChar(-1);
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the chips are detached at once: a SetText
	/// call in the same frame makes new ones.
	/// </summary>
	public void ClrText() {
		foreach (Transform t in gameObject.transform) {
			Object.Destroy(t.gameObject);
		}
		transform.DetachChildren();
	}
}
