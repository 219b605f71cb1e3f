/*
 * Opens a web page in the browser when a left click lands on this object's own collider, using the
 * same screen-to-world point test as the menu buttons.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour {
    private Vector2 tp;
    private Collider2D col;

    private void Update () {
        if(Input.GetMouseButtonDown(0)) {
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);
            if(col!=null) {
                if(col.gameObject==gameObject) {
                    Application.OpenURL("https://studio-site.example/unity/privacy");
                }
            }
        }
    }
}
