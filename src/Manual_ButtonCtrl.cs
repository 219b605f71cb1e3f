/*
 * Simple manual screen. It sets the heading, starts the background music if none is playing and
 * fades in. It then waits for a left click anywhere, plays a sound and counts frames down to fade
 * out and load the title scene.
 */
using UnityEngine;

public class Manual_ButtonCtrl : MonoBehaviour {
    private int pbn;
    private int pbc;

    private SoundManager soundM;

    // Use this for initialization
    private void Start () {
        GameObject.Find ("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SIMPLE MANUAL",1.0f,1.0f,1.0f);

        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        if(!soundM.bgmCheck()) { soundM.bgmPlay(0,0.5f); }

        pbn = -1;
        pbc = 46;

        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    private void Update () {
        if(pbn==-1) {
            if(Input.GetMouseButtonDown(0)) {
                soundM.sePlay(2,0.75f);
                pbn = 0;
            }
        }else{
            // Starting at 46, the first countdown frame reaches 45 and starts the fade at once,
            // and the title loads 45 frames after that.
            pbc--;
            if(pbc==45) {
                FadeChange.isFadeOut = true;
            }else if(pbc<=0) {
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                Application.LoadLevel("title");
            }
        }
    }
}
