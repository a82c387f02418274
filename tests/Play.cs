using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using BalloonRange;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BalloonRange.Tests
{
	/// <summary>
	/// One real Game1 in a window (under Xvfb), started once and set back to a quiet state for
	/// each test: no balloon or object active, score 0, not paused, not in kids mode.
	/// </summary>
	static class Play {
		static Game1 game;
		static readonly FieldInfo positionField = typeof(GameObject).GetField("position", BindingFlags.NonPublic | BindingFlags.Instance);
		static readonly FieldInfo shardsField = typeof(Destructable).GetField("shards", BindingFlags.NonPublic | BindingFlags.Instance);

		public static Game1 Fresh() {
			if(game == null) {
				game = new Game1();
				game.RunOneFrame();
			}
			foreach(var item in game.objects) {
				if(item is Destructable destructable) {
					foreach(var shard in Shards(destructable)) {
						shard.visible = false;
					}
				}
				int score = 0;
				bool clicked = false;
				item.Update(game, 0, ref score, ref clicked, -1, -1);
				((Poppable)item).Pop(game, -1);
			}
			foreach(var item in Game1.balloons) {
				item.Pop(game, -1);
				item.isWet = false;
				item.displayScoreChangeFrames = 0;
			}
			if(game.paused) {
				Tap(game, 0, game.pauseButton.Contains);
			}
			Game1.isKidsMode = false;
			Game1.shattered = 0;
			game.score = 0;
			// One step at time 0, too early for anything to come back, sets the level from the score.
			game.Step(0, false, -1, -1);
			return game;
		}

		/// <summary>Puts a balloon or an object, made active, at a place.</summary>
		public static T Active<T>(T item, float x, float y) where T : Poppable {
			item.TryRestore(double.MaxValue);
			positionField.SetValue(item, new Vector2(x, y));
			return item;
		}

		public static Vector2 PositionOf(GameObject item) {
			return (Vector2)positionField.GetValue(item);
		}

		public static Shard[] Shards(Destructable item) {
			return (Shard[])shardsField.GetValue(item);
		}

		/// <summary>A tap at the first point, on a 4-pixel grid, that the hit test takes.</summary>
		public static void Tap(Game1 game, double time, Func<int, int, bool> contains) {
			for(int y = 0; y < Game1.screenViewSize.Height; y += 4) {
				for(int x = 0; x < Game1.screenViewSize.Width; x += 4) {
					if(contains(x, y)) {
						game.Step(time, true, x, y);
						return;
					}
				}
			}
			throw new InvalidOperationException("nothing to tap");
		}
	}
}
