using UnityEngine;

public class RogoTimer : MonoBehaviour {
    private int rogocnt;

    // Use this for initialization
    private void Start () {
        rogocnt = 0;
    }
    
    // Update is called once per frame
    private void Update () {
        rogocnt++;
        if(rogocnt==1) {
            FadeChange.isFadeIn = true;
        }else if(rogocnt==200) {
            FadeChange.isFadeOut = true;
        }else if(rogocnt==240) {
            Application.LoadLevel("title");
        }
    }
}
