/*
 * Screen with two buttons that both lead to the stamp book scene. The Button_PlayField button
 * first erases all PlayerPrefs data, while the Button_Create button leaves it untouched. After
 * either press, Update blinks the pressed button, fades out and loads the scene.
 */
using UnityEngine;

public class SDel_ButtonCtrl : MonoBehaviour {
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer buttonSR;

    private SoundManager soundM;

    // Use this for initialization
    private void Start () {
        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        if(!soundM.bgmCheck()) { soundM.bgmPlay(0,0.5f); }

        pbn = -1;
        pbc = 105;

        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    private void Update () {
        if(pbn==-1) {
            if(Input.GetMouseButtonDown(0)) {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if(col!=null) {
                    if(col.gameObject.tag=="Button_PlayField") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        // DeleteAll removes every stored key, not only the StampFlag_ entries, and
                        // it runs at the moment of the click, before the countdown starts.
                        PlayerPrefs.DeleteAll();
                        soundM.sePlay(9,0.75f);
                        pbn = 0;
                    }else if(col.gameObject.tag=="Button_Create") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(2,0.75f);
                        pbn = 1;
                    }
                }
            }
        }else{
            pbc--;
            if(pbc>45) {
                if((pbc-45)%10==9) {
                    buttonSR.color = new Color(0.5f,0.5f,0.5f,1.0f);
                }else if((pbc-45)%10==4) {
                    buttonSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
                }
            }else if(pbc==45) {
                FadeChange.isFadeOut = true;
            }else if(pbc<=0) {
                // Keeping the SoundManager across the load lets the music continue, so the next
                // scene's bgmCheck skips restarting it.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                Application.LoadLevel("stamp");
            }
        }
    }
}
