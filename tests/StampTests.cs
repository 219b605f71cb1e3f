/*
 * Checks the stamp flags kept in PlayerPrefs under StampFlag_ and a rival id: what the result
 * screen saves and shows, the book's pages, the reset screen and the sound test. Each test reaches
 * its screen from the title and taps through host commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StampTests {
	static string Stamp(int slot) => Play.Shown("Stamp_" + slot).sprite.name;

	[Fact]
	public void TheResultSavesOnlyBeatenRivals() {
		PlayerPrefs.DeleteAll();
		Play.Enter("Button_GameI", "game");
		for (int s = 0; s < 10; s++) {
			Play.Until(() => Game_Main.stage == s && Game_Main.gamef == 2);
			// Striking only at even stages beats the rivals at places 0, 2, 4, 6 and 8 of the
			// list; the others win.
			if (s % 2 == 0) {
				Play.Run("press Attack");
			}
		}
		Play.Until(() => Play.Scene == "scene result");
		Play.Run("wait");
		Assert.Equal("RESULT", Play.Chars("CharParent_ResultNC"));
		for (int i = 0; i < 10; i++) {
			int id = Game_Main.rival[i];
			Assert.Equal(i % 2 == 0 ? 1 : 0, PlayerPrefs.GetInt("StampFlag_" + id, 0));
			// A beaten rival's slot shows the stamp of its id, and any other slot shows stamp 120.
			// The label is id+1 in three digits, so id 7 gives 008.
			Assert.Equal("stamp_stamp_" + (i % 2 == 0 ? id : 120), Stamp(i));
			Assert.Equal((id + 1).ToString("D3"), Play.Chars("CharParent_Stamp_" + i));
		}
		Play.Run("wait 30", "tap Button_OK", "wait 105");
		Assert.Equal("scene title", Play.Scene);
	}

	[Fact]
	public void TheBookTurnsEightPagesBothWays() {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("StampFlag_3", 1);
		PlayerPrefs.SetInt("StampFlag_118", 1);
		Play.Enter("Button_Ranking", "stamp");
		Assert.Equal("STAMP BOOK", Play.Chars("CharParent_StampBNC"));
		Assert.Equal(new[] { "stamp_stamp_120", "stamp_stamp_3" }, new[] { Stamp(2), Stamp(3) });
		Assert.Equal(new[] { "001", "015" }, new[] { Play.Chars("CharParent_Stamp_0"), Play.Chars("CharParent_Stamp_14") });
		Play.Run("wait 30", "tap Button_BPrev");
		// BPrev on the first page wraps to the last one. With 15 slots a page over 120 ids, the
		// last page starts at 105, its label reads 106, and id 118 sits in slot 13.
		Assert.Equal(new[] { "106", "stamp_stamp_118" }, new[] { Play.Chars("CharParent_Stamp_0"), Stamp(13) });
		Assert.Equal("se se_0 vol 0.75", Engine.Events.Last());
		Play.Run("tap Button_BNext", "tap Button_BNext");
		// Two BNext steps go from the last page to the first, then to the second, which starts at
		// id 15.
		Assert.Equal(new[] { "016", "stamp_stamp_120" }, new[] { Play.Chars("CharParent_Stamp_0"), Stamp(3) });
		Play.Run("tap Button_OK", "wait 105");
		Assert.Equal("scene title", Play.Scene);
	}

	[Fact]
	public void ResetErasesAndCancelKeeps() {
		PlayerPrefs.SetInt("StampFlag_5", 1);
		Play.Enter("Button_Ranking", "stamp");
		Play.Run("wait 30", "tap Button_Ranking", "wait 105");
		Assert.Equal("scene sdel", Play.Scene);
		// Button_Create returns to the book with se_2 and keeps the flags. Button_PlayField erases
		// them with se_9.
		Play.Run("wait 30", "tap Button_Create", "wait 105");
		Assert.Equal(new[] { "se se_2 vol 0.75", "scene stamp" }, Engine.Events.TakeLast(2));
		Assert.Equal(1, PlayerPrefs.GetInt("StampFlag_5", 0));
		Play.Run("wait 30", "tap Button_Ranking", "wait 105", "wait 30", "tap Button_PlayField");
		Assert.Equal(0, PlayerPrefs.GetInt("StampFlag_5", 0));
		Assert.Equal("se se_9 vol 0.75", Engine.Events.Last());
		Play.Run("wait 105");
		Assert.Equal("scene stamp", Play.Scene);
	}

	[Fact]
	public void TheSoundTestStepsAndPlaysTracks() {
		Play.Enter("Button_STest", "stest");
		Assert.Equal("bgm stop", Engine.Events.Last());
		Assert.Equal(new[] { "SOUND TEST MODE", "BGM", "SE", "00", "00" },
			new[] { "STestNC", "BGMNC", "SENC", "BGMTrack", "SETrack" }.Select(n => Play.Chars("CharParent_" + n)));
		Play.Run("wait 30", "tap Button_BNext", "tap Button_BPlay");
		Assert.Equal(new[] { "01", "bgm bgm_0 vol 0.5 loop True" }, new[] { Play.Chars("CharParent_BGMTrack"), Engine.Events.Last() });
		Play.Run("tap Button_BPrev", "tap Button_BPlay");
		Assert.Equal(new[] { "00", "bgm stop" }, new[] { Play.Chars("CharParent_BGMTrack"), Engine.Events.Last() });
		// SPrev from 00 wraps to 09, and SNext from 09 goes back to 00.
		Play.Run("tap Button_SPrev", "tap Button_SPlay");
		Assert.Equal(new[] { "09", "se se_9 vol 0.75" }, new[] { Play.Chars("CharParent_SETrack"), Engine.Events.Last() });
		Play.Run("tap Button_SNext");
		Assert.Equal("00", Play.Chars("CharParent_SETrack"));
		// When the sound test is left with music on, the music stops before the title loads, and
		// the title starts it again.
		Play.Run("tap Button_BNext", "tap Button_BPlay", "tap Button_OK", "wait 105", "wait");
		Assert.Equal(new[] { "bgm stop", "scene title", "bgm bgm_0 vol 0.5 loop True" }, Engine.Events.TakeLast(3));
	}
}
