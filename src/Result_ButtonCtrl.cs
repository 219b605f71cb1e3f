/*
 * Shows the outcome of ten matches as stamps and lets the player return to the title. Start loads
 * the stamp sprites and finds the ten stamp renderers and number labels. It fills them from the
 * static Game_Main.winner and Game_Main.rival arrays, saving a PlayerPrefs flag for each rival
 * that was beaten so the stamp book scene can show it. Update waits for a click on the OK button,
 * then blinks it, fades out and loads the title scene.
 */
using UnityEngine;

public class Result_ButtonCtrl : MonoBehaviour {

    private Sprite[] stampChr = new Sprite[121];
    private SpriteRenderer[] stampSR = new SpriteRenderer[10];
    private CharParent[] snumCP = new CharParent[10];
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer buttonSR;

    private SoundManager soundM;

    private void Start () {
        GameObject.Find ("CharParent_ResultNC").GetComponent<CharParent>().SetText("RESULT",1.0f,1.0f,1.0f);

        Sprite[] s = Resources.LoadAll<Sprite>("Images/stamp/");
        // Indices 0 to 119 are matched by sprite name, and index 120 holds the sprite used for a
        // slot that was not won.
        for(int i=0;i<121;i++) {
            stampChr[i] = System.Array.Find(s, (Sprite sprite) => {
                return sprite.name.Equals("stamp_stamp_" + i.ToString());
            });
        }
        for(int i=0;i<10;i++) {
            stampSR[i] = GameObject.Find("Stamp_"+i.ToString()).GetComponent<SpriteRenderer>();
            snumCP[i] = GameObject.Find("CharParent_Stamp_"+i.ToString()).GetComponent<CharParent>();
        }

        soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
        if(!soundM.bgmCheck()) { soundM.bgmPlay(0,0.5f); }

        pbn = -1;
        pbc = 105;

        for(int i=0;i<10;i++) {
            // A win unlocks that rival's stamp for good, because the key StampFlag_<rival> set to
            // 1 is what the stamp book reads.
            if(Game_Main.winner[i]) {
                PlayerPrefs.SetInt("StampFlag_"+Game_Main.rival[i].ToString(),1);
                stampSR[i].sprite=stampChr[Game_Main.rival[i]];
            }else{
                stampSR[i].sprite=stampChr[120];
            }
            // Numbers are one-based and padded to three digits, so rival index 7 appears as 008.
            snumCP[i].SetText((Game_Main.rival[i]+1).ToString("D3"),1.0f,1.0f,1.0f);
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
                    }
                }
            }
        }else{
            pbc--;
            // After the click, pbc runs down from 104. While it is above 45, (pbc-45)%10 equal to
            // 9 dims the button and 4 restores it, so 104 dims, 99 restores and 94 dims again.
            if(pbc>45) {
                if((pbc-45)%10==9) {
                    buttonSR.color = new Color(0.5f,0.5f,0.5f,1.0f);
                }else if((pbc-45)%10==4) {
                    buttonSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
                }
            }else if(pbc==45) {
                FadeChange.isFadeOut = true;
            }else if(pbc<=0) {
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch(pbn) {
                    case 0:
                        Application.LoadLevel("title");
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
