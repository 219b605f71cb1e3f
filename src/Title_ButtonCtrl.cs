using System;
using UnityEngine;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour {
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer buttonSR;

    private SoundManager soundM;

    // Use this for initialization
    private void Start () {
        GameObject.Find ("Copyright").GetComponent<Text>().text = "(C) Example Studio 2018-" + DateTime.Now.Year.ToString();

        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        if(!soundM.bgmCheck()) { soundM.bgmPlay(0,0.5f); }

        pbn = -1;
        pbc = 105;
        
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    private void Update () {
        // pbn stays -1 until a menu button is pressed, and after that clicks are ignored and only
        // the countdown runs.
        if(pbn==-1) {
            if(Input.GetMouseButtonDown(0)) {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if(col!=null) {
                    if(col.gameObject.tag=="Button_GameI") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 0;
                    }else if(col.gameObject.tag=="Button_GameII") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 1;
                    }else if(col.gameObject.tag=="Button_Ranking") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 2;
                    }else if(col.gameObject.tag=="Button_Manual") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 3;
                    }else if(col.gameObject.tag=="Button_STest") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 4;
                    }else if(col.gameObject.tag=="Button_OK") {
                        // The sound played tells which way the flag went: effect 0 when it turns
                        // on and effect 2 when it turns off.
                        Game_Main.predf = !Game_Main.predf;
                        if(Game_Main.predf) {
                            soundM.sePlay(0,0.75f);
                        }else{
                            soundM.sePlay(2,0.75f);
                        }
                    }
                }
            }
        }else{
            pbc--;
            // pbc starts at 105, giving 59 frames of blinking above 45, the fade-out at 45 and the
            // scene load at 0, so a press takes 105 frames to leave.
            if(pbc>45) {
                if((pbc-45)%10==9) {
                    buttonSR.color = new Color(0.5f,0.5f,0.5f,1.0f);
                }else if((pbc-45)%10==4) {
                    buttonSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
                }
            }else if(pbc==45) {
                FadeChange.isFadeOut = true;
            }else if(pbc<=0) {
                // Marking the SoundManager to survive the load keeps the title music playing into
                // the next scene.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch(pbn) {
                    case 0:
                        // Both game buttons load the same scene and differ only in the static
                        // Game_Main.gamem value set just before.
                        Game_Main.gamem = 0;
                        Application.LoadLevel("game");
                        break;
                    case 1:
                        Game_Main.gamem = 1;
                        Application.LoadLevel("game");
                        break;
                    case 2:
                        Application.LoadLevel("stamp");
                        break;
                    case 3:
                        Application.LoadLevel("manual");
                        break;
                    case 4:
                        // Music is stopped for the sound test scene, whose own Start stops it as
                        // well.
                        soundM.bgmStop();
                        Application.LoadLevel("stest");
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
