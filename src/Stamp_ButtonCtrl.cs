/*
 * Stamp book that pages through 120 stamps, fifteen at a time. Each stamp's sprite shows only if
 * its PlayerPrefs flag StampFlag_<index> is 1, and the placeholder sprite at index 120 shows
 * otherwise. Start loads the sprites, finds the fifteen slot renderers and labels and draws page
 * 0. The next and previous buttons redraw at once with the same loop. Button_OK leads back to the
 * title and Button_Ranking to the sdel scene, each after the shared blink and fade countdown.
 */
using UnityEngine;

public class Stamp_ButtonCtrl : MonoBehaviour {
    /// <summary>
    /// Current page, from 0 to 7. Slot i on page p shows stamp index p*15+i, so page 7 ends at
    /// index 119.
    /// </summary>
    private int page;
    private Sprite[] stampChr = new Sprite[121];
    private SpriteRenderer[] stampSR = new SpriteRenderer[15];
    private CharParent[] snumCP = new CharParent[15];
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer buttonSR;

    private SoundManager soundM;

    private void Start () {
        GameObject.Find ("CharParent_StampBNC").GetComponent<CharParent>().SetText("STAMP BOOK",1.0f,1.0f,1.0f);

        Sprite[] s = Resources.LoadAll<Sprite>("Images/stamp/");
        for(int i=0;i<121;i++) {
            stampChr[i] = System.Array.Find(s, (Sprite sprite) => {
                return sprite.name.Equals("stamp_stamp_" + i.ToString());
            });
        }
        for(int i=0;i<15;i++) {
            stampSR[i] = GameObject.Find("Stamp_"+i.ToString()).GetComponent<SpriteRenderer>();
            snumCP[i] = GameObject.Find("CharParent_Stamp_"+i.ToString()).GetComponent<CharParent>();
        }

        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        if(!soundM.bgmCheck()) { soundM.bgmPlay(0,0.5f); }

        page = 0;

        pbn = -1;
        pbc = 105;

        for(int i=0;i<15;i++) {
            // Gives the stamp index for slot i. For example, page 2, slot 3 gives index 33,
            // labelled 034 because the label is one-based and padded to three digits.
            if(PlayerPrefs.GetInt("StampFlag_"+(page*15+i).ToString(),0)==1) {
                stampSR[i].sprite=stampChr[(page*15+i)];
            }else{
                stampSR[i].sprite=stampChr[120];
            }
            snumCP[i].SetText((page*15+i+1).ToString("D3"),1.0f,1.0f,1.0f);
        }
        
        FadeChange.isFadeIn = true;
    }

    private void Update() {
        if(pbn==-1) {
            if(Input.GetMouseButtonDown(0)) {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if(col!=null) {
                    if(col.gameObject.tag=="Button_OK") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(2,0.75f);
                        pbn = 0;
                    }else if(col.gameObject.tag=="Button_Ranking") {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1,0.75f);
                        pbn = 1;
                    }else if(col.gameObject.tag=="Button_BNext") {
                        soundM.sePlay(0,0.75f);
                        // Eight pages cover indices 0 to 119, and from page 7 the next button
                        // wraps to page 0.
                        page=(page+1)%8;
                        for(int i=0;i<15;i++) {
                            if(PlayerPrefs.GetInt("StampFlag_"+(page*15+i).ToString(),0)==1) {
                                stampSR[i].sprite=stampChr[(page*15+i)];
                            }else{
                                stampSR[i].sprite=stampChr[120];
                            }
                            snumCP[i].SetText((page*15+i+1).ToString("D3"),1.0f,1.0f,1.0f);
                        }
                    }else if(col.gameObject.tag=="Button_BPrev") {
                        soundM.sePlay(0,0.75f);
                        // Adding 7 modulo 8 steps back one page, wrapping page 0 to page 7.
                        page=(page+7)%8;
                        for(int i=0;i<15;i++) {
                            if(PlayerPrefs.GetInt("StampFlag_"+(page*15+i).ToString(),0)==1) {
                                stampSR[i].sprite=stampChr[(page*15+i)];
                            }else{
                                stampSR[i].sprite=stampChr[120];
                            }
                            snumCP[i].SetText((page*15+i+1).ToString("D3"),1.0f,1.0f,1.0f);
                        }
                    }
                }
            }
        }else{
            pbc--;
            if(pbc>45) {
                // From pbc 104 down to 46 the button dims when (pbc-45)%10 is 9 and turns white
                // again when it is 4, switching every five frames.
                if((pbc-45)%10==9) {
                    buttonSR.color = new Color(0.5f,0.5f,0.5f,1.0f);
                }else if((pbc-45)%10==4) {
                    buttonSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
                }
            }else if(pbc==45) {
                FadeChange.isFadeOut = true;
            }else if(pbc<=0) {
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                // pbn records the pressed button: 0 returns to the title and 1 goes to the sdel
                // scene.
                switch(pbn) {
                    case 0:
                        Application.LoadLevel("title");
                        break;
                    case 1:
                        Application.LoadLevel("sdel");
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
