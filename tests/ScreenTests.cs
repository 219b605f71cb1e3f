/*
 * Checks the screens around the match: the logo's timing, the fade cover, the title's buttons,
 * link and cloud, the manual, and text drawn as chips. All of it runs through host commands and
 * the logged events.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests {
	[Fact]
	public void LogoLoadsTheTitleAtFrame240() {
		Engine.Start("rogo");
		Play.Run("wait 239");
		Assert.Equal("scene rogo", Play.Scene);
		Play.Run("wait");
		Assert.Equal("scene title", Play.Scene);
	}

	[Fact]
	public void TheCoverFadesInBeforeTheRoundIntro() {
		Play.Enter("Button_GameI", "game");
		// One frame after the load, FadeChange has set alpha to 1 and taken at most one 0.04 step,
		// so alpha is at least 0.96.
		Assert.True(Play.Shown("FadeCover").color.a > 0.9f);
		Play.Until(() => {
			if (!FadeChange.isFadeIn) {
				return true;
			}
			Assert.Equal("", Play.Chars("CharParent_Stage"));
			return false;
		});
		Assert.Equal(0, Play.Shown("FadeCover").color.a);
		Assert.Equal("ROUND 1", Play.Chars("CharParent_Stage"));
	}

	[Fact]
	public void TitleButtonsLeadToTheirScenes() {
		Engine.Start("title");
		Play.Run("wait");
		Assert.Equal("(C) Example Studio 2018-" + DateTime.Now.Year, GameObject.Find("Copyright").GetComponent<Text>().text);
		Assert.Equal("bgm bgm_0 vol 0.5 loop True", Engine.Events.Last());
		// The tap at (2.5, 3.5) misses every title button, since all of them sit at x 0 and are
		// 1.0 wide. No sound or load follows.
		Play.Run("wait 30", "tap 2.5 3.5", "wait 105");
		Assert.Equal(new[] { "scene title", "bgm bgm_0 vol 0.5 loop True" }, Engine.Events);

		foreach (var (button, scene) in new[] { ("Button_GameI", "game"), ("Button_GameII", "game"), ("Button_Ranking", "stamp"), ("Button_Manual", "manual"), ("Button_STest", "stest") }) {
			Play.Enter(button, scene);
			Assert.Contains("se se_1 vol 0.75", Engine.Events);
			// The event just before each load is se_1, except for the sound test, which stops the
			// music first.
			Assert.Equal(scene == "stest" ? "bgm stop" : "se se_1 vol 0.75", Engine.Events[Engine.Events.IndexOf(Play.Scene) - 1]);
			if (scene == "game") {
				Assert.Equal(button == "Button_GameII" ? 1 : 0, Game_Main.gamem);
			}
		}
	}

	[Fact]
	public void OnlyTheLinkOpensThePrivacyPage() {
		Engine.Start("title");
		// The earlier taps, one away from any button and one on Button_Manual with no wait, open
		// nothing.
		Play.Run("wait 30", "tap 2.5 3.5", "tap Button_Manual", "tap PrivacyLink");
		Assert.Equal(new[] { "url https://studio-site.example/unity/privacy" }, Engine.Events.Where(e => e.StartsWith("url")));
	}

	[Fact]
	public void CloudsDriftLeftWrapAndSwapSprites() {
		Engine.Start("title");
		Transform cloud = GameObject.Find("Cloud").transform;
		Play.Run("wait 20");
		// Starting from x 0, 20 frames leave the cloud at -0.1, which is 0.005 a frame, and its
		// sprite alternates every 20 frames.
		Assert.Equal(-0.1f, cloud.position.x, 0.0001f);
		Assert.Equal("cloud_1", Play.Shown("Cloud").sprite.name);
		Play.Run("wait 20");
		Assert.Equal("cloud_0", Play.Shown("Cloud").sprite.name);
		Play.Until(() => cloud.position.x > 0);
		Assert.Equal(2.16f, cloud.position.x);
	}

	[Fact]
	public void AnyTapLeavesTheManualFor46Frames() {
		Play.Enter("Button_Manual", "manual");
		Assert.Equal("SIMPLE MANUAL", Play.Chars("CharParent_SimpleMNC"));
		Play.Run("wait 30", "tap 2.5 3.5", "wait 45");
		Assert.Equal("se se_2 vol 0.75", Engine.Events.Last());
		Play.Run("wait", "wait");
		Assert.Equal("scene title", Play.Scene);
		// The music went on playing, so the title does not start it again.
		Assert.Equal(new[] { "scene title" }, Play.SinceLoad);
	}

	[Fact]
	public void TextIsDrawnAsChips() {
		Play.Enter("Button_Manual", "manual");
		Transform text = GameObject.Find("CharParent_SimpleMNC").transform;
		Assert.Equal(0.32f, text.GetChild(4).localPosition.x, 0.0001f);
		text.GetComponent<CharParent>().SetText("A\u20ac", 1, 1, 1);
		// A character outside the font leaves its chip blank. So do the 12 chips left over from
		// the 13 of SIMPLE MANUAL.
		Assert.Equal("font_33", text.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		// The rest of the old text is left blank too.
		Assert.Equal("A" + new string('?', 12), Play.Chars("CharParent_SimpleMNC"));
		text.GetComponent<CharParent>().ClrText();
		text.GetComponent<CharParent>().SetText("OK", 1, 1, 1);
		Play.Run("wait");
		Assert.Equal("OK", Play.Chars("CharParent_SimpleMNC"));
	}
}
