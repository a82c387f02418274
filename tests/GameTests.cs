/*
 * Checks play rules by driving the shared game from Play through Game1.Step with chosen times,
 * taps and scores. Many checks take two steps, since Step sets the level and the balloon target
 * only after every update.
 */
using System;
using System.Linq;
using BalloonRange;
using Xunit;
using static BalloonRange.Tests.Play;

namespace BalloonRange.Tests
{
	public class GameTests {
		[Fact]
		public void TapPopsOneBalloonForAPoint() {
			var game = Fresh();
			// Both balloons cover the tap; balloons update in array order and the click passes by
			// ref, so only balloons[0] should pop.
			var under = Active(Game1.balloons[0], 100, 400);
			var over = Active(Game1.balloons[1], 100, 400);

			game.Step(100, true, 150, 450);

			Assert.Equal(1, game.score);
			Assert.False(under.isActive);
			Assert.True(over.isActive);
		}

		[Fact]
		public void PoppedBalloonsComeBackUpToTheLevelsTarget() {
			var game = Fresh();
			game.Step(600, false, -1, -1);
			game.Step(616, false, -1, -1);
			Assert.Equal(4, Game1.balloons.Count(b => b.isActive));

			// Score 40 makes the target 6, but the first step uses the old count, which Step
			// resets only at its end.
			game.score = 40;
			game.Step(632, false, -1, -1);
			game.Step(648, false, -1, -1);
			Assert.Equal(6, Game1.balloons.Count(b => b.isActive));
		}

		[Fact]
		public void EscapedBalloonCostsThePenaltyAndRetiresWhileTooManyRise() {
			var game = Fresh();
			var balloon = Active(Game1.balloons[0], 100, -200);
			game.score = 1;
			// Score 1 less the penalty of 3 should stop at 0; under the target the balloon goes
			// back down instead of retiring.
			game.Step(100, false, -1, -1);
			Assert.Equal(0, game.score);
			Assert.True(balloon.isActive);
			Assert.True(PositionOf(balloon).Y > Game1.screenViewSize.Height / 2);

			Active(balloon, 100, -200);
			game.score = 10;
			// The last step left this at 4 - 1 = 3; -1 means one balloon too many, so the escape
			// now retires it.
			Game1.activateMoreBalloons = -1;
			game.Step(116, false, -1, -1);
			Assert.Equal(10 - Game1.penalty, game.score);
			Assert.False(balloon.isActive);
			Assert.True(balloon.displayScoreChangeFrames < 0);
		}

		[Fact]
		public void LevelsObjectIsActiveFromItsScoreAndLeavesBelowIt() {
			var game = Fresh();
			var firecracker = game.objects.OfType<Firecracker>().Single();
			var snowflake = game.objects.OfType<Snowflake>().Single();
			game.score = 19;
			// Score 19 is level 0 and 20 is level 1; the objects see a new level only on the next
			// step.
			game.Step(2000, false, -1, -1);
			game.Step(2016, false, -1, -1);
			Assert.False(firecracker.isActive);

			game.score = 20;
			game.Step(2032, false, -1, -1);
			game.Step(2048, false, -1, -1);
			Assert.True(firecracker.isActive);
			Assert.False(snowflake.isActive);

			game.score = 19;
			game.Step(2064, false, -1, -1);
			// Back at level 0, the firecracker is put above the screen and should leave rather
			// than return.
			Active(firecracker, 100, -500);
			game.Step(2080, false, -1, -1);
			Assert.False(firecracker.isActive);
		}

		[Fact]
		public void PauseButtonStopsTheObjectsAndResumesThem() {
			var game = Fresh();
			var balloon = Active(Game1.balloons[0], 100, 400);
			Tap(game, 100, game.pauseButton.Contains);
			// While paused, Step updates nothing, so this tap on the balloon neither pops nor
			// moves it.
			game.Step(116, true, 150, 450);
			game.Step(132, false, -1, -1);
			Assert.True(balloon.isActive);
			Assert.Equal(400, PositionOf(balloon).Y);

			Tap(game, 148, game.pauseButton.Contains);
			game.Step(164, false, -1, -1);
			Assert.True(PositionOf(balloon).Y < 400);
		}

		[Fact]
		public void KidsModeSwitchesOnlyWhilePausedAndSlowsWhatRises() {
			var game = Fresh();
			Tap(game, 100, game.kidsButton.Contains);
			Assert.False(Game1.isKidsMode);

			Tap(game, 116, game.pauseButton.Contains);
			Tap(game, 132, game.kidsButton.Contains);
			Assert.True(Game1.isKidsMode);

			// Without kids mode a balloon rises at 2 to 7 pixels a frame; with it, at most 5.6.
			foreach(var item in Game1.balloons) {
				Active(item, 100, 400);
				Assert.InRange(item.speed.Y, -5.6f, -1.6f);
			}
		}

		[Fact]
		public void RisingObjectsStartInsideTheScreen() {
			var game = Fresh();
			for(int i = 0; i < 20; i++) {
				foreach(var item in Game1.balloons) {
					item.Pop(game, -1);
					item.TryRestore(double.MaxValue);
					Assert.InRange(PositionOf(item).X, 0, Game1.screenViewSize.Width);
				}
			}
		}
	}
}
