/*
 * Sound test screen that stops the music on entry and lets the player pick and play a music or
 * effect track through the SoundManager. Each click is resolved to a collider and dispatched on
 * its tag. Selector and play buttons act at once and update the two track labels. Only Button_OK
 * starts the blink, fade-out and return to the title scene, and the music is stopped again first.
 */
using UnityEngine;

public class STest_ButtonCtrl : MonoBehaviour {
    /// <summary>
    /// bgmtrack is 0 for silence or 1 for music track 0, and setrack is an effect index from 0 to
    /// 9.
    /// </summary>
    private int bgmtrack;
    private int setrack;
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private CharParent charPBGM;
    private CharParent charPSE;
    private SpriteRenderer buttonSR;

    private SoundManager soundM;

    // Use this for initialization
    private void Start () {
        GameObject.Find ("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST MODE",1.0f,1.0f,1.0f);
        GameObject.Find ("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM",0.5f,0.5f,0.75f);
        GameObject.Find ("CharParent_SENC").GetComponent<CharParent>().SetText("SE",0.75f,0.5f,0.5f);
        charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
        charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();

        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        soundM.bgmStop();

        bgmtrack = 0;
        setrack = 0;
        charPBGM.SetText(bgmtrack.ToString("D2"),1.0f,1.0f,1.0f);
        charPSE.SetText(setrack.ToString("D2"),1.0f,1.0f,1.0f);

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
                    if(col.gameObject.tag=="Button_OK") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(2,0.75f);
                        pbn = 0;
                    }else if(col.gameObject.tag=="Button_BNext") {
                        // With two choices, adding one modulo 2 simply toggles between 0 and 1,
                        // and the Button_BPrev branch below does the same.
                        bgmtrack=(bgmtrack+1)%2;
                        charPBGM.SetText(bgmtrack.ToString("D2"),1.0f,1.0f,1.0f);
                    }else if(col.gameObject.tag=="Button_BPrev") {
                        bgmtrack=(bgmtrack+1)%2;
                        charPBGM.SetText(bgmtrack.ToString("D2"),1.0f,1.0f,1.0f);
                    }else if(col.gameObject.tag=="Button_BPlay") {
                        // Selection 0 stops playback. Any other selection is shifted down by one,
                        // so selection 1 plays SoundManager music track 0.
                        if(bgmtrack==0) {
                            soundM.bgmStop();
                        }else{
                            soundM.bgmPlay(bgmtrack-1,0.5f);
                        }
                    }else if(col.gameObject.tag=="Button_SNext") {
                        setrack=(setrack+1)%10;
                        charPSE.SetText(setrack.ToString("D2"),1.0f,1.0f,1.0f);
                    }else if(col.gameObject.tag=="Button_SPrev") {
                        // Adding 9 modulo 10 steps back by one without going negative, so from 0
                        // it wraps to 9.
                        setrack=(setrack+9)%10;
                        charPSE.SetText(setrack.ToString("D2"),1.0f,1.0f,1.0f);
                    }else if(col.gameObject.tag=="Button_SPlay") {
                        soundM.sePlay(setrack,0.75f);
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
                // Music chosen here is stopped before leaving, so the title scene's bgmCheck sees
                // nothing playing and starts its own track 0.
                soundM.bgmStop();
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                Application.LoadLevel("title");
            }
        }
    }
}
