/*
 * Drifts a cloud left 0.005 units per frame, wrapping from below x -2.16 back to 2.16. It switches
 * between Chr[0] and Chr[1] every 20 frames of the 40-frame anic cycle.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour {

	public Sprite[] Chr;
	public int anic;
	private float clx, cly, clz;
	private SpriteRenderer clSR;

	void Start () {
		clSR = gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Update ()
	{
		clx = transform.position.x;
		cly = transform.position.y;
		clz = transform.position.z;

		clx -= 0.005f;
		if (clx < -2.16f) {
			clx = 2.16f;
		}

		transform.position = new Vector3(clx, cly, 0);

		anic = (anic + 1) % 40;
		switch (anic) {
		case 0:
			clSR.sprite = Chr [0];
			break;
		case 20:
			clSR.sprite = Chr [1];
			break;
		}
	}
}
