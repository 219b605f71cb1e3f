/*
 * Runs a reaction duel as a frame-counted state machine in Update, where gamef picks the phase and
 * gamec counts frames down within it. The phases are intro text, a random wait, the signal, the
 * result display, an optional retry/end choice, and a fade before the next round or scene. Start
 * finds the scene objects, draws ten distinct rivals when gamem is 0, and sets the first rival's
 * sprites and reaction time. The outcome goes into judge and, in the one-player run, into the
 * static winner array, while stage walks the ten rivals. Fades are handed off through the
 * FadeChange flags.
 */
using UnityEngine;
using System;

public class Game_Main : MonoBehaviour {

	/// <summary>
	/// Static, so the ten rival indices and per-round results outlive a scene load. They are filled
	/// only when gamem is 0 and are indexed by stage.
	/// </summary>
	public static int[] rival = new int[10];
	public static bool[] winner = new bool[10];

	/// <summary>
	/// gamem is read but never set here: 0 plays the ten-round run against computer rivals, and
	/// other values play the two-player game. gamef is the phase from 0 to 5 and gamec is its frame
	/// counter.
	/// </summary>
	public static int gamem, gamef, gamec;
	/// <summary>
	/// predf is read only in one-player mode and turns on the predictor blinks before the signal.
	/// </summary>
	public static bool predf;
	/// <summary>
	/// judge codes the outcome: 0 is a 1P win, 1 a 2P win, 2 a draw, 3 a 1P early press and 4 a 2P
	/// early press. timer counts frames since the signal, and rspeed is the timer value at which
	/// the computer presses.
	/// </summary>
	public static int stage, timer, rspeed, judge;
	/// <summary>
	/// Set only when End is chosen; it makes the two-player fade lead to the title scene.
	/// </summary>
	public static bool endf;

	/// <summary>
	/// 120 names indexed 0 to 119 by rival number, so the rare pick 119 in Start is the last entry.
	/// </summary>
	private string[] b_rname = {"HIKKI","NIDA","J.JIEN","CI","MATANKI",
								"DETTEIU","MARALER","GIKO","YOUKANMAN","OTOUFU","SYOBON",
								"OWATA","SYAKIN","KIKKOMASO","ONIGIRI","FUSAGIKO","FOON-ANI","HOSSYU","K.MIRUNA",
								"TARU-A","NYUT",">>1-SAN","KAWAISOSU","NULLCOPOP","YARUO","FOON-OTO","BOON","B.B.BOY",
								"TSUKURUYO","TSU-CHAN","KUMAR","ZONU","DADDY COOL","8TOUSHIN","ARAYADA",
								"DOKUO","RAGI","IMANOUCHI","SCARCINOV","BOOM-KUN","YARUMI","PUGYA","FUJJISSAN",
								"SHIBUSAWA","GEORGE","NIRACHA-CAT","MOUKONEYO","YARANAIO","SAITAMA-R","SAITAMA-L",
								"SAITAMA-S","KACHAN","IYOU","WAKANNAI","NEENO","HORIZUN","NIRAIMU","OKOTOWARI","CHINPOPPO",
								"H.NINJA","SHINA","3GET-ROBOT","GANA","SHIRANEYO","H.E.ARE","TSUN","GYASYA","COOKLE","NYUSO-KUN",
								"SHRIMPMAN","BANANAMAN","E.PLANTMAN","ASAPI","MONAKA","HEINRICH",
								"OEEBIRD","N.WIFE","Y.OPUNA","FOON-HAHA","MOTHLER","KING BEAST","ROMANESQUE",
								"MAGAO","TOSON","KABAWO","TONKEY","H.KUNOICHI","N.DAUGHTER","K.NANNAN","TIME DEVIL",
								"MINUS-KUN","ZOU","N.BUG","DEKIRUO","DELE","USAGI","COLLINS","WAKATTEMASU","YUTAROU",
								"KENMOU-KUN","TORALER","TENGU","S.COOL","S.HEAT","S.SURRE","S.CUTE","S.HEEL","S.TALL",
								"YARUTA","PENISAS","DEMITAS","YARANAIKO","RY-MAN","WATANABE","MISERI","HELICAL",
								"GOMEIFUKU","SYABU-OJISAN","TRUE-SYABU","MONA"};
	
	/// <summary>
	/// Row 0 is the 1P side and row 1 the 2P side. Sprite 0 is standing, 1 is shown when that side
	/// strikes, and 2 when it is struck.
	/// </summary>
	Sprite[,] plChr = new Sprite[2,3];
	/// <summary>
	/// Column 0 is the body, 1 the hammer and 2 the miss marker, looked up by their 1P_/2P_ object
	/// names.
	/// </summary>
	Transform[,] charaTR = new Transform[2,3];
	SpriteRenderer[,] charaSR = new SpriteRenderer[2,3];
	GameObject[] btObj = new GameObject[2];

	void Start () {
		for (int i = 0; i < 2; i++) {
			charaTR[i,0] = GameObject.Find((i + 1) + "P_Body").transform;
			charaTR[i,1] = GameObject.Find((i + 1) + "P_Hammer").transform;
			charaTR[i,2] = GameObject.Find((i + 1) + "P_Miss").transform;
			charaSR[i,0] = GameObject.Find((i + 1) + "P_Body").GetComponent<SpriteRenderer>();
			charaSR[i,1] = GameObject.Find((i + 1) + "P_Hammer").GetComponent<SpriteRenderer>();
			charaSR[i,2] = GameObject.Find((i + 1) + "P_Miss").GetComponent<SpriteRenderer>();
		}

		nullpoSR = GameObject.Find("Nullpo").GetComponent<SpriteRenderer>();
		flashSR = GameObject.Find("Flash").GetComponent<SpriteRenderer>();
		predSR = GameObject.Find("Predictor").GetComponent<SpriteRenderer>();
		// Looked up while still active, because GameObject.Find skips inactive objects. They are
		// hidden below and later shown only through these references.
		btObj[0] = GameObject.Find("button_retry");
		btObj[1] = GameObject.Find("button_end");

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if (!soundM.bgmCheck()) {
			soundM.bgmPlay(0, 0.5f);
		}

		for (int i = 0; i < 2; i++) {
			btObj[i].SetActive(false);
		}
		
		Sprite[] allSprites = Resources.LoadAll<Sprite>("Images/gchara/");
		for (int i = 0; i < 3; i++) {
			plChr[0,i] = System.Array.Find(allSprites, sprite => sprite.name.Equals("game_moraler_" + i));
		}

		int rand, crand;
		// The -1 fill keeps unfilled slots from matching any real index in the duplicate test
		// below.
		if (gamem == 0) {
			for (int i = 0; i < 10; i++) {
				rival[i] = -1;
			}
			for (int i = 0; i < 10; i++) {
				crand = -1;
				do {
					// Integer Range excludes the top, so rand is 0 to 476. 476 (1 in 477) gives
					// rival 119, and the rest split into seven groups of 17 rivals weighted 119,
					// 102, 85, 68, 51, 34 and 17. For example, rand 200 falls in 119..220 and
					// yields a rival from 17 to 33.
					rand = UnityEngine.Random.Range(0, 477);
					if (rand == 476) {
						crand = 119;
					} else if (rand < 119) {
						crand = 0;
						crand += UnityEngine.Random.Range(0, 17);
					} else if (rand < 221) {
						crand = 17;
						crand += UnityEngine.Random.Range(0, 17);
					} else if (rand < 306) {
						crand = 34;
						crand += UnityEngine.Random.Range(0, 17);
					} else if (rand < 374) {
						crand = 51;
						crand += UnityEngine.Random.Range(0, 17);
					} else if (rand < 425) {
						crand = 68;
						crand += UnityEngine.Random.Range(0, 17);
					} else if (rand < 459) {
						crand = 85;
						crand += UnityEngine.Random.Range(0, 17);
					} else {
						crand = 102;
						crand += UnityEngine.Random.Range(0, 17);
					}
					// A rival whose StampFlag preference is 1 is kept only 1 time in 8, since
					// Range(0, 8) gives 0 to 7. Otherwise crand becomes -1 and the draw repeats.
					if (PlayerPrefs.GetInt("StampFlag_" + crand, 0) == 1) {
						if (UnityEngine.Random.Range(0, 8) != 0) {
							crand = -1;
						}
					}
				} while (crand == -1 || crand == rival[0] || crand == rival[1] || crand == rival[2] || crand == rival[3] || crand == rival[4]
				|| crand == rival[5] || crand == rival[6] || crand == rival[7] || crand == rival[8] || crand == rival[9]);
				// The loop above exits only for a value not already in rival, so all ten entries
				// differ.
				rival[i] = crand;
			}
		}

		if (gamem == 0) {
			stage = 0;
			for (int i = 0; i < 3; i++) {
				plChr[1,i] = System.Array.Find(allSprites, sprite => sprite.name.Equals("game_enemy_" + rival[stage] + "_" + i));
			}
			// Rival 119 presses at frame 6. For others, with p = index mod 17, it is (16 − p) × 3
			// + 10 plus a random 0 to 23 − p. So index 0 gives 58 to 81 and index 16 gives 10 to
			// 17.
			if (rival[stage] == 119) {
				rspeed = 6;
			} else {
				rspeed = (16 - rival[stage] % 17) * 3 + 10 + UnityEngine.Random.Range(0, 16 - rival[stage] % 17 + 8);
			}
		} else {
			// Two-player mode draws no rival; the 2P side uses the fixed game_uraler sprites.
			for (int i = 0; i < 3; i++) {
				plChr[1,i] = System.Array.Find(allSprites, sprite => sprite.name.Equals("game_uraler_" + i));
			}
		}

		charaSR[0,0].sprite = plChr[0,0];
		charaSR[1,0].sprite = plChr[1,0];

		// gamec starts at 121 so the intro text appears on the first frame after the fade-in, when
		// the decrement reaches 120.
		timer = 0;
		judge = 0;

		endf = false;
		pbn = -1;
		pbc = 60;

		gamef = 0;
		gamec = 121;
		// Read once; when true, Update polls only touches and ignores mouse and buttons.
		itsf = Input.touchSupported;

		// Update's intro countdown waits until FadeChange clears this flag.
		FadeChange.isFadeIn = true;
	}

	//	Game Management

	private bool itsf;
	private int itc;
	private float itx, ity;
	/// <summary>
	/// pbn is the pressed button (-1 none, 0 Retry, 1 End), and pbc is the frames left in its
	/// blink, reset to 60 after each use.
	/// </summary>
	private int pbn,pbc;
	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer nullpoSR,flashSR,predSR,buttonSR;

	private SoundManager soundM;
	
	/// <summary>
	/// Advances one phase step per frame; all timing is counted in frames, not seconds.
	/// </summary>
	void Update () {
		// Phase 0, the intro, does not count down until the fade-in has ended.
		if (gamef == 0) {
			if (!FadeChange.isFadeIn) {
				gamec--;
				if (gamec == 120) {
					soundM.sePlay(7, 0.75f);
					if (gamem == 0) {
						GameObject.Find("CharParent_Stage").transform.position = new Vector3(-0.48f, 0.72f, 0);
						if (stage >= 9) {
							// stage is 0 to 9 here, so rounds 1 to 9 show a number and the tenth
							// shows F.ROUND.
							GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText("F.ROUND", 1, 0.25f, 0.25f);
						} else {
							GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText("ROUND " + (stage + 1).ToString("D1"), 1, 0.25f, 0.25f);
						}

						string txt = "VS " + b_rname[rival[stage]];
						// Shifts the row left by (length − 1) × 0.08, the chip spacing CharParent
						// uses; a 7-character text starts at -0.48.
						GameObject.Find("CharParent_VS").transform.position = new Vector3((txt.Length - 1) * -0.08f, 0, 0);
						GameObject.Find("CharParent_VS").GetComponent<CharParent>().SetText(txt, 0, 0.75f, 0.75f);
					} else {
						GameObject.Find("CharParent_Stage").transform.position = new Vector3(-0.48f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText("2P GAME", 1, 0.25f, 0.25f);
					}
				}
				// ClrText detaches the chips at once, so later SetText calls build fresh rows. The
				// wait before the signal is 120 to 600 frames, since integer Range excludes 601.
				if (gamec <= 0) {
					GameObject.Find("CharParent_Stage").GetComponent<CharParent>().ClrText();
					GameObject.Find("CharParent_VS").GetComponent<CharParent>().ClrText();
					gamef = 1;
					gamec = UnityEngine.Random.Range(120, 601);
				}
			}
		} else if (gamef == 1 || gamef == 2) {
			// Phases 1 (waiting) and 2 (signal shown) share input handling: c[0] is the 1P press
			// this frame and c[1] the 2P press.
			bool[] c = new bool[2];
			for (int i = 0; i < 2; i++) {
				c[i] = false;
			}
			// Each active touch counts on every frame it is held, while the mouse path counts only
			// the press frame. In one-player mode any touch is 1P; in two-player mode the screen
			// splits at world x 0.
			if (itsf) {
				itc = Input.touchCount;
				for (int i = 0; i < itc; i++) {
					itx = Input.touches[i].position.x; ity = Input.touches[i].position.y;
					tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0));
					if (gamem == 0) {
						c[0] = true;
					} else {
						if (tp.x < 0) {
							c[0] = true;
						} else {
							c[1] = true;
						}
					}
				}
			} else {
				itc = 0;
				if (Input.GetMouseButtonDown(0)) {
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					if (gamem == 0) {
						c[0] = true;
					} else {
						if (tp.x < 0) {
							c[0] = true;
						} else {
							c[1] = true;
						}
					}
				}
				if (gamem == 0) {
					if (Input.GetButtonDown("Attack")) {
						c[0] = true;
					}
				} else {
					if (Input.GetButtonDown("Attack_1P")) {
						c[0] = true;
					}
					if (Input.GetButtonDown("Attack_2P")) {
						c[1] = true;
					}
				}
			}

			// The computer presses on the first signal frame where timer has reached rspeed.
			if (gamem == 0) {
				if (gamef == 2) {
					if (rspeed <= timer) {
						c[1] = true;
					}
				}
			}

			// After the signal, presses by both sides in one frame give a draw.
			if (c[0] && c[1]) {
				if (gamef == 2) {
					soundM.sePlay(5, 0.75f);
					nullpoSR.enabled = false;
					flashSR.enabled = true;

					gamef = 3;
					gamec = 182;
					judge = 2;
				}
			} else if (c[0]) {
				if (gamef == 1) {
					soundM.sePlay(6, 0.75f);
					nullpoSR.enabled = false;

					gamef = 3;
					gamec = 182;
					judge = 3;
				} else {
					soundM.sePlay(4, 0.75f);
					nullpoSR.enabled = false;
					flashSR.enabled = true;

					gamef = 3;
					gamec = 182;
					judge = 0;
				}
			} else if (c[1]) {
				if (gamef == 1) {
					soundM.sePlay(6, 0.75f);
					nullpoSR.enabled = false;

					gamef = 3;
					gamec = 182;
					judge = 4;
				} else {
					soundM.sePlay(4, 0.75f);
					nullpoSR.enabled = false;
					flashSR.enabled = true;

					gamef = 3;
					gamec = 182;
					judge = 1;
				}
			}

			// This check runs after any result above, so on the frame gamef becomes 3 the else
			// branch still adds one to timer. The shown time therefore includes that frame.
			if (gamef == 1) {
				gamec--;

				// The predictor blinks for 5 frames at 90, 60 and 30 frames before the signal. A
				// wait always starts at 120 or more, so all three blinks occur.
				if (predf && gamem == 0) {
					if (gamec == 90 || gamec == 60 || gamec == 30) {
						predSR.enabled = true;
					} else if (gamec == 85 || gamec == 55 || gamec == 25) {
						predSR.enabled = false;
					}
				}

				// At zero the signal appears and phase 2 begins; timer first counts on the next
				// frame.
				if (gamec <= 0) {
					soundM.sePlay(3, 0.75f);
					nullpoSR.enabled = true;

					gamef = 2;
					gamec = 0;
				}
			} else {
				// Capped at 99 so the time always fits the two digits of D2.
				timer = Mathf.Min(timer + 1, 99);
			}
		} else if (gamef == 3) {
			// Phase 3 acts on fixed frames of its countdown: 181 poses the characters, 180 hides
			// the flash, 175 shows the text and 0 moves on.
			gamec--;
			if (gamec == 181) {
				predSR.enabled = false;
				// Judges 0 to 2 move body and hammer (columns 0 and 1) into contact. Judges 3 and
				// 4 only show the miss marker of the side that pressed early.
				switch (judge) {
					case 0:
						charaSR[0,0].sprite = plChr[0,1]; charaSR[1,0].sprite = plChr[1,2];
						charaSR[0,1].enabled = true;
						for (int i = 0; i < 2; i ++) {
							charaTR[0,i].position = new Vector3(0, -0.88f);
							charaTR[1,i].position = new Vector3(0.96f, -0.88f);
						}
						break;
					case 1:
						charaSR[0,0].sprite = plChr[0,2]; charaSR[1,0].sprite = plChr[1,1];
						charaSR[1,1].enabled = true;
						for (int i = 0; i < 2; i ++) {
							charaTR[0,i].position = new Vector3(-0.96f, -0.88f);
							charaTR[1,i].position = new Vector3(0, -0.88f);
						}
						break;
					case 2:
						charaSR[0,0].sprite = plChr[0,1]; charaSR[1,0].sprite = plChr[1,1];
						charaSR[0,1].enabled = true; charaSR[1,1].enabled = true;
						for (int i = 0; i < 2; i ++) {
							charaTR[0,i].position = new Vector3(-0.64f, -0.88f);
							charaTR[1,i].position = new Vector3(0.64f, -0.88f);
						}
						break;
					case 3:
						charaSR[0,2].enabled = true; break;
					case 4:
						charaSR[1,2].enabled = true; break;
				}
			} else if (gamec == 180) {
				flashSR.enabled = false;
			} else if (gamec == 175) {
				string txt;
				switch (judge) {
					case 0:
						soundM.sePlay(8, 0.75f);
						txt = "MORALER WIN!";
						GameObject.Find("CharParent_Stage").transform.position = new Vector3((txt.Length - 1) * -0.08f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText(txt, 0.75f, 0.75f, 0);
						GameObject.Find("CharParent_VS").transform.position = new Vector3(-0.48f, 0, 0);
						GameObject.Find("CharParent_VS").GetComponent<CharParent>().SetText("TIME:" + timer.ToString("D2"), 0, 0.75f, 0.75f);
						break;
					case 1:
						// In one-player mode a 2P win shows the rival's name with sound 9;
						// two-player wins both use sound 8.
						if (gamem == 0) {
							soundM.sePlay(9, 0.75f);
							txt = b_rname[rival[stage]] + " WIN!";
						} else {
							soundM.sePlay(8, 0.75f);
							txt = "URALER WIN!";
						}

						GameObject.Find("CharParent_Stage").transform.position = new Vector3((txt.Length - 1) * -0.08f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText(txt, 0.75f, 0.75f, 0);
						GameObject.Find("CharParent_VS").transform.position = new Vector3(-0.48f, 0, 0);
						GameObject.Find("CharParent_VS").GetComponent<CharParent>().SetText("TIME:" + timer.ToString("D2"), 0, 0.75f, 0.75f);
						break;
					case 2:
						GameObject.Find("CharParent_Stage").transform.position = new Vector3(-0.24f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText("DRAW", 0.75f, 0.75f, 0.75f);
						GameObject.Find("CharParent_VS").transform.position = new Vector3(-0.48f, 0, 0);
						GameObject.Find("CharParent_VS").GetComponent<CharParent>().SetText("TIME:" + timer.ToString("D2"), 0, 0.75f, 0.75f);
						break;
					case 3:
						txt = "MORALER MISS!";
						GameObject.Find("CharParent_Stage").transform.position = new Vector3((txt.Length - 1) * -0.08f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText(txt, 0.75f, 0, 0.75f);
						break;
					case 4:
						if (gamem == 0) {
							txt = b_rname[rival[stage]] + " MISS!";
						} else {
							txt = "URALER MISS!";
						}
						GameObject.Find("CharParent_Stage").transform.position = new Vector3((txt.Length - 1) * -0.08f, 0.72f, 0);
						GameObject.Find("CharParent_Stage").GetComponent<CharParent>().SetText(txt, 0.75f, 0, 0.75f);
						break;
				}
			} else if (gamec <= 0) {
				// One-player rounds and two-player draws fade straight on. A decisive two-player
				// result shows Retry and End instead, in phase 4.
				if (gamem == 0 || judge == 2) {
					GameObject.Find("CharParent_Stage").GetComponent<CharParent>().ClrText();
					GameObject.Find("CharParent_VS").GetComponent<CharParent>().ClrText();
					gamef = 5;
					gamec = 0;

					if (gamem == 0) {
						// A draw leaves stage unchanged, so the same rival is fought again with a
						// newly rolled rspeed. Any other result advances; only judge 0 and 4 count
						// as player wins, so an early 1P press counts as a loss.
						if (judge != 2) {
							if (judge == 0 || judge == 4) {
								winner[stage] = true;
							} else {
								winner[stage] = false;
							}
							stage += 1;
							
							// Next-rival sprites load only while stage is below 10; at 10 phase 5
							// leaves for the result scene.
							if (stage < 10) {
								Sprite[] allSprites = Resources.LoadAll<Sprite>("Images/gchara/");
								for (int i = 0; i < 3; i++) {
									plChr[1,i] = System.Array.Find(allSprites, sprite => sprite.name.Equals("game_enemy_" + rival[stage] + "_" + i));
								}
							}
						}
						
						if (stage < 10) {
							if (gamem == 0) {
								if (rival[stage] == 119) {
									rspeed = 6;
								} else {
									rspeed = (16 - rival[stage] % 17) * 3 + 10 + UnityEngine.Random.Range(0, 16 - rival[stage] % 17 + 8);
								}
							}
						}
					}
					
					FadeChange.isFadeOut = true;
				} else {
					btObj[0].SetActive(true);
					btObj[1].SetActive(true);
					gamef = 4;
					gamec = 0;
				}
			}
		} else if (gamef == 4) {
			// Phase 4 polls only the mouse. A click on a collider tagged Button_Retry or
			// Button_End picks that button, and its press plays out over 60 frames of pbc.
			if (pbn == -1) {
				if (Input.GetMouseButtonDown(0)) {
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					col = Physics2D.OverlapPoint(tp);
					if (col != null) {
						if (col.gameObject.tag == "Button_Retry") {
							buttonSR = btObj[0].GetComponent<SpriteRenderer>();
							soundM.sePlay(1, 0.75f);
							pbn = 0;
						}
						if (col.gameObject.tag == "Button_End") {
							buttonSR = btObj[1].GetComponent<SpriteRenderer>();
							soundM.sePlay(2, 0.75f);
							pbn = 1;
						}
					}
				}
			} else {
				pbc--;
				if (pbc > 0) {
					// The button greys when pbc mod 10 is 9 and turns white at 4, so it blinks
					// every 5 frames, six times in all.
					if ((pbc % 10) == 9) {
						buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1);
					} else if ((pbc % 10) == 4) {
						buttonSR.color = new Color(1, 1, 1, 1);
					}
				} else {
					// Only End sets endf; otherwise both buttons take the same fade-out path.
					if (pbn == 1) {
						endf = true;
					}
					btObj[0].SetActive(false);
					btObj[1].SetActive(false);
					pbn = -1;
					pbc = 60;
					GameObject.Find("CharParent_Stage").GetComponent<CharParent>().ClrText();
					GameObject.Find("CharParent_VS").GetComponent<CharParent>().ClrText();
					gamef = 5;
					gamec = 0;
					FadeChange.isFadeOut = true;
				}
			}
		} else if (gamef == 5) {
			// Phase 5 waits until FadeChange clears isFadeOut.
			if (!FadeChange.isFadeOut) {
				if (gamem == 0) {
					if (stage >= 10) {
						// DontDestroyOnLoad keeps the SoundManager object alive through the scene
						// load.
						DontDestroyOnLoad(GameObject.Find("SoundManager"));
						Application.LoadLevel("result");
					} else {
						// Restores standing sprites, hides hammers and miss markers, and returns
						// all three parts to their start spots. It then re-enters phase 0 with
						// gamec 121 for the next intro.
						charaSR[0,0].sprite = plChr[0,0];
						charaSR[1,0].sprite = plChr[1,0];
						charaSR[0,1].enabled = false;
						charaSR[1,1].enabled = false;
						charaSR[0,2].enabled = false;
						charaSR[1,2].enabled = false;
						for (int i = 0; i < 3; i ++) {
							charaTR[0,i].position = new Vector3(-0.8f, -0.88f);
							charaTR[1,i].position = new Vector3(0.8f, -0.88f);
						}

						gamef = 0;
						gamec = 121;
						timer = 0;
						judge = 0;
						FadeChange.isFadeIn = true;
					}
				} else if (gamem == 1) {
					if (endf) {
						DontDestroyOnLoad(GameObject.Find("SoundManager"));
						Application.LoadLevel("title");
					} else {
						// Retry replays the same two-player setup; no sprites are reloaded.
						charaSR[0,0].sprite = plChr[0,0];
						charaSR[1,0].sprite = plChr[1,0];
						charaSR[0,1].enabled = false;
						charaSR[1,1].enabled = false;
						charaSR[0,2].enabled = false;
						charaSR[1,2].enabled = false;
						for (int i = 0; i < 3; i ++) {
							charaTR[0,i].position = new Vector3(-0.8f, -0.88f);
							charaTR[1,i].position = new Vector3(0.8f, -0.88f);
						}

						gamef = 0;
						gamec = 121;
						timer = 0;
						judge = 0;
						FadeChange.isFadeIn = true;
					}
				}
			}
		}
	}
}
