// Stand-in for the Unity scenes and assets, not the game's own: each scene's objects that the scripts
// find by name or hit by tag, and placeholder art (blank sprites, silent clips) named as they look it up.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine {
	public static class Scenes {
		public static readonly List<KeyValuePair<string, Object>> Assets = new List<KeyValuePair<string, Object>>();

		static Scenes() {
			// Each placeholder Sprite here holds only a name and no image, unlike a Unity sprite
			// asset.
			for (int i = 0; i < 128; i++) {
				Asset("Images/font_" + i, new Sprite());
			}
			for (int i = 0; i <= 120; i++) {
				Asset("Images/stamp/stamp_stamp_" + i, new Sprite());
			}
			for (int j = 0; j < 3; j++) {
				Asset("Images/gchara/game_moraler_" + j, new Sprite());
				Asset("Images/gchara/game_uraler_" + j, new Sprite());
				for (int i = 0; i < 120; i++) {
					Asset("Images/gchara/game_enemy_" + i + "_" + j, new Sprite());
				}
			}
			Asset("Images/cloud_0", new Sprite());
			Asset("Images/cloud_1", new Sprite());
			GameObject chip = Asset("Prefabs/CharChip", new GameObject("CharChip", false));
			chip.AddComponent<SpriteRenderer>();
			chip.AddComponent<CharChip>();
		}

		static T Asset<T>(string path, T asset) where T : Object {
			asset.name ??= path.Substring(path.LastIndexOf('/') + 1);
			Assets.Add(new KeyValuePair<string, Object>(path, asset));
			return asset;
		}

		/// <summary>
		/// Unlike Unity, which loads a scene's objects from its saved scene, this stub makes them
		/// in code. Every scene gets an opaque FadeCover first, then the named scene's objects; a
		/// name it does not know gets only the cover.
		/// </summary>
		internal static void Build(string scene) {
			GameObject cover = Make("FadeCover", 0, 0, true);
			cover.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
			cover.AddComponent<FadeChange>();
			switch (scene) {
				case "rogo":
					Make("RogoTimer").AddComponent<RogoTimer>();
					break;
				case "title":
					GameObject sm = Make("SoundManager");
					SoundManager s = sm.AddComponent<SoundManager>();
					s.bgmSource = sm.AddComponent<AudioSource>();
					s.seSource = sm.AddComponent<AudioSource>();
					s.bgmtrack = new[] { new AudioClip { name = "bgm_0" } };
					for (int i = 0; i < 10; i++) {
						s.setrack[i] = new AudioClip { name = "se_" + i };
					}
					Make("Copyright", 0, -4.4f).AddComponent<Text>();
					string[] tags = { "Button_GameI", "Button_GameII", "Button_Ranking", "Button_Manual", "Button_STest", "Button_OK" };
					for (int i = 0; i < tags.Length; i++) {
						Button(tags[i], tags[i], 0, 1.2f - i * 0.6f);
					}
					Button("PrivacyLink", "Untagged", 0, -3.6f).AddComponent<Title_PrivacyLink>();
					CloudMove cloud = Make("Cloud", 0, 2.4f, true).AddComponent<CloudMove>();
					cloud.Chr = new[] { (Sprite)Resources.Load("Images/cloud_0"), (Sprite)Resources.Load("Images/cloud_1") };
					cloud.GetComponent<SpriteRenderer>().sprite = cloud.Chr[0];
					Make("Title_ButtonCtrl").AddComponent<Title_ButtonCtrl>();
					break;
				case "game":
					for (int p = 1; p <= 2; p++) {
						float x = p == 1 ? -0.8f : 0.8f;
						Make(p + "P_Body", x, -0.88f, true);
						Make(p + "P_Hammer", x, -0.88f, true).GetComponent<SpriteRenderer>().enabled = false;
						Make(p + "P_Miss", x, -0.88f, true).GetComponent<SpriteRenderer>().enabled = false;
					}
					foreach (string n in new[] { "Nullpo", "Flash", "Predictor" }) {
						Make(n, 0, 0.8f, true).GetComponent<SpriteRenderer>().enabled = false;
					}
					Button("button_retry", "Button_Retry", -0.8f, -2.4f);
					Button("button_end", "Button_End", 0.8f, -2.4f);
					Chars("CharParent_Stage", "CharParent_VS");
					Make("Game_Main").AddComponent<Game_Main>();
					break;
				case "result":
				case "stamp":
					bool book = scene == "stamp";
					Chars(book ? "CharParent_StampBNC" : "CharParent_ResultNC");
					for (int i = 0; i < (book ? 15 : 10); i++) {
						float x = (i % 5 - 2) * 1.1f, y = 2.4f - i / 5 * 1.2f;
						Make("Stamp_" + i, x, y, true);
						Make("CharParent_Stamp_" + i, x - 0.12f, y - 0.5f).AddComponent<CharParent>();
					}
					Button("Button_OK", "Button_OK", 0, -2.4f);
					if (book) {
						Button("Button_Ranking", "Button_Ranking", 0, -3.0f);
						Button("Button_BNext", "Button_BNext", 1.2f, -1.6f);
						Button("Button_BPrev", "Button_BPrev", -1.2f, -1.6f);
						Make("Stamp_ButtonCtrl").AddComponent<Stamp_ButtonCtrl>();
					} else {
						Make("Result_ButtonCtrl").AddComponent<Result_ButtonCtrl>();
					}
					break;
				case "sdel":
					Button("Button_PlayField", "Button_PlayField", 0, 0);
					Button("Button_Create", "Button_Create", 0, -1.2f);
					Make("SDel_ButtonCtrl").AddComponent<SDel_ButtonCtrl>();
					break;
				case "manual":
					Chars("CharParent_SimpleMNC");
					Make("Manual_ButtonCtrl").AddComponent<Manual_ButtonCtrl>();
					break;
				case "stest":
					Chars("CharParent_STestNC", "CharParent_BGMNC", "CharParent_SENC", "CharParent_BGMTrack", "CharParent_SETrack");
					Button("Button_OK", "Button_OK", 0, -2.4f);
					Button("Button_BPrev", "Button_BPrev", -1.2f, 1.2f);
					Button("Button_BPlay", "Button_BPlay", 0, 1.2f);
					Button("Button_BNext", "Button_BNext", 1.2f, 1.2f);
					Button("Button_SPrev", "Button_SPrev", -1.2f, -0.6f);
					Button("Button_SPlay", "Button_SPlay", 0, -0.6f);
					Button("Button_SNext", "Button_SNext", 1.2f, -0.6f);
					Make("STest_ButtonCtrl").AddComponent<STest_ButtonCtrl>();
					break;
			}
		}

		static GameObject Make(string name, float x = 0, float y = 0, bool shown = false) {
			GameObject o = new GameObject(name);
			o.transform.position = new Vector3(x, y);
			if (shown) {
				o.AddComponent<SpriteRenderer>();
			}
			return o;
		}

		// A button 1.0 by 0.4 with its tag; none overlaps another.
		static GameObject Button(string name, string tag, float x, float y) {
			GameObject o = Make(name, x, y, true);
			o.tag = tag;
			o.AddComponent<Collider2D>().size = new Vector2(1.0f, 0.4f);
			return o;
		}

		// Text parents, one under another from the top.
		static void Chars(params string[] names) {
			for (int i = 0; i < names.Length; i++) {
				Make(names[i], -1.2f, 3.2f - i * 0.6f).AddComponent<CharParent>();
			}
		}
	}
}
