/*
 * Plays matches through the host's commands and checks Game_Main's static fields, the chip text of
 * the two text parents and the last logged sounds. Each test enters the game from the title, then
 * lets Play.Until run frames until gamef and stage reach the point it needs before it presses,
 * taps or touches. A press while gamef is 1 ends in a miss, and gamef 2 is the moment to strike.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	const string Stage = "CharParent_Stage", VS = "CharParent_VS";

	static void Signal(int stage) => Play.Until(() => Game_Main.stage == stage && Game_Main.gamef == 2);

	[Fact]
	public void OnePlayerMeetsTenRivalsThenTheResult() {
		Play.Enter("Button_GameI", "game");
		Assert.Equal(0, Game_Main.gamem);
		Assert.Equal(10, Game_Main.rival.Distinct().Count());
		Assert.All(Game_Main.rival, id => Assert.InRange(id, 0, 119));
		Play.Until(() => Play.Chars(Stage) == "ROUND 1");
		Assert.StartsWith("VS ", Play.Chars(VS));
		Assert.Equal("se se_7 vol 0.75", Engine.Events.Last());

		Play.Until(() => Game_Main.gamef == 1);
		Play.Run("press Attack", "wait 7");
		Assert.Equal("MORALER MISS!", Play.Chars(Stage));
		Assert.Equal("se se_6 vol 0.75", Engine.Events.Last());

		Signal(1);
		Assert.True(Play.Shown("Nullpo").enabled);
		Play.Run("tap 2 3", "wait 7");
		Assert.Equal(new[] { "MORALER WIN!", "TIME:01" }, new[] { Play.Chars(Stage), Play.Chars(VS) });
		Assert.Equal(new[] { "se se_3 vol 0.75", "se se_4 vol 0.75", "se se_8 vol 0.75" }, Engine.Events.TakeLast(3));

		Signal(2);
		Play.Until(() => Game_Main.gamef == 3);
		Play.Run("wait 7");
		Assert.EndsWith(" WIN!", Play.Chars(Stage));
		Assert.NotEqual("MORALER WIN!", Play.Chars(Stage));
		Assert.Equal("se se_9 vol 0.75", Engine.Events.Last());

		Play.Until(() => Play.Scene == "scene result");
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 10).Where(i => Game_Main.winner[i]));
	}

	[Fact]
	public void ADrawReplaysTheSameStageWithTheStrikeItsRivalAllows() {
		Play.Enter("Button_GameI", "game");
		int id = Game_Main.rival[0];
		if (id != 119) {
			// For rival 20, 20 % 17 is 3, so rspeed must lie between 13*3+10 and 13*4+17, that is
			// 49 to 69. Rival 119 is left out of this check.
			Assert.InRange(Game_Main.rspeed, (16 - id % 17) * 3 + 10, (16 - id % 17) * 4 + 17);
		}
		// The rival strikes on the frame after timer reaches rspeed.
		Play.Until(() => Game_Main.gamef == 2 && Game_Main.timer >= Game_Main.rspeed);
		Play.Run("press Attack", "wait 7");
		Assert.Equal("DRAW", Play.Chars(Stage));
		// Swapping the rival before the draw's replay shows that the stage takes its rival and
		// rspeed anew: rival 119 gives VS MONA and 6.
		Game_Main.rival[0] = 119;
		Play.Until(() => Play.Chars(Stage) == "ROUND 1");
		Assert.Equal("VS MONA", Play.Chars(VS));
		Assert.Equal(6, Game_Main.rspeed);
	}

	[Fact]
	public void ThePredictorBlinksAt90And60And30FramesBeforeTheSignal() {
		// predf is static and outlives the test, so it is cleared before the test and again after
		// it.
		Game_Main.predf = false;
		Engine.Start("title");
		// On the title, Button_OK switches the predictor on with se_0, off with se_2, then on
		// again.
		Play.Run("wait 30", "tap Button_OK");
		Assert.True(Game_Main.predf);
		Assert.Equal("se se_0 vol 0.75", Engine.Events.Last());
		Play.Run("tap Button_OK");
		Assert.False(Game_Main.predf);
		Assert.Equal("se se_2 vol 0.75", Engine.Events.Last());
		Play.Run("tap Button_OK", "tap Button_GameI", "wait 105");
		List<int> shown = new List<int>();
		Play.Until(() => {
			if (Play.Shown("Predictor").enabled) {
				shown.Add(Game_Main.gamec);
			}
			return Game_Main.gamef == 2;
		});
		Game_Main.predf = false;
		// The predictor blinks for five frames at each of 90, 60 and 30 as gamec counts down
		// toward the signal.
		Assert.Equal(new[] { 90, 89, 88, 87, 86, 60, 59, 58, 57, 56, 30, 29, 28, 27, 26 }, shown);
	}

	[Fact]
	public void TwoPlayersTakeTheirSidesThenRetryOrEnd() {
		Play.Enter("Button_GameII", "game");
		Assert.Equal(1, Game_Main.gamem);
		Play.Until(() => Game_Main.gamef == 1);
		// The tap at x 1 lies on 2P's side, at x 0.8, so before the signal the uraler misses.
		Play.Run("tap 1 0", "wait 7");
		Assert.Equal("URALER MISS!", Play.Chars(Stage));

		Play.Until(() => Game_Main.gamef == 4);
		Play.Run("tap button_retry");
		Play.Until(() => Game_Main.gamef == 2);
		Play.Run("tap -1 0", "wait 7");
		Assert.Equal(new[] { "MORALER WIN!", "TIME:01" }, new[] { Play.Chars(Stage), Play.Chars(VS) });

		Play.Until(() => Game_Main.gamef == 4);
		Play.Run("tap button_end");
		Play.Until(() => Play.Scene == "scene title");
	}

	[Fact]
	public void OnATouchScreenBothPlayersCanPressOnOneFrame() {
		// Input.Clear keeps touchSupported, so the test restores it in finally.
		Input.touchSupported = true;
		try {
			Play.Enter("Button_GameII", "game");
			Play.Until(() => Game_Main.gamef == 2);
			Play.Run("touch 1P_Body 2P_Body", "wait 7");
			Assert.Equal("DRAW", Play.Chars(Stage));
			Play.Until(() => Game_Main.gamef == 2);
			Play.Run("touch 2P_Body", "wait 7");
			Assert.Equal("URALER WIN!", Play.Chars(Stage));
		} finally {
			Input.touchSupported = false;
		}
	}
}
