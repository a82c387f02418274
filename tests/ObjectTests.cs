/*
 * Taps each destructible object beside a balloon and checks what its shards do next: pop, freeze
 * or soak it. It also times firecracker shards and a burst object's return, and checks the bee.
 */
using System.Linq;
using BalloonRange;
using Xunit;
using static BalloonRange.Tests.Play;

namespace BalloonRange.Tests
{
	public class ObjectTests {
		/// <summary>
		/// The object is tapped at its bottom-right corner; a balloon covers its top-left quarter,
		/// where the shards start.
		/// </summary>
		static (Game1, Destructable, Balloon) Burst(int objectIndex, double time) {
			var game = Fresh();
			var item = Active((Destructable)game.objects[objectIndex], 200, 300);
			var balloon = Active(Game1.balloons[0], 150, 250);
			// The tap lands inside the object, and visible shards show the burst took place.
			game.Step(time, true, 290, 410);
			Assert.Contains(Shards(item), s => s.visible);
			return (game, item, balloon);
		}

		[Theory]
		[InlineData(0)] // firecracker
		[InlineData(4)] // ornament
		[InlineData(6)] // bomb
		public void BurstShardsPopTheBalloonTheyReach(int objectIndex) {
			var (game, _, balloon) = Burst(objectIndex, 100);
			// One 16 ms step brings the shards to the balloon, which pops for a point.
			game.Step(116, false, -1, -1);
			Assert.False(balloon.isActive);
			Assert.Equal(1, game.score);
		}

		[Theory]
		[InlineData(2)] // snowflake
		[InlineData(5)] // snowman
		public void BurstShardsFreezeTheBalloonTheyReach(int objectIndex) {
			var (game, _, balloon) = Burst(objectIndex, 100);
			game.Step(116, false, -1, -1);
			var frozenAt = PositionOf(balloon);
			// Two more steps must leave a frozen, still active balloon where it stopped.
			game.Step(132, false, -1, -1);
			game.Step(148, false, -1, -1);
			Assert.True(balloon.isActive);
			Assert.Equal(frozenAt, PositionOf(balloon));
		}

		[Fact]
		public void CloudShardsSoakTheBalloonOnce() {
			var (game, _, balloon) = Burst(3, 100);
			var rise = balloon.speed.Y;
			// Six steps keep the shards on the balloon, yet its rise is expected to halve only
			// once.
			for(int t = 116; t < 200; t += 16) {
				game.Step(t, false, -1, -1);
			}
			Assert.True(balloon.isWet);
			Assert.Equal(rise / 2, balloon.speed.Y);
		}

		[Fact]
		public void FirecrackerShardsAreGone300MsAfterTheBurst() {
			var (game, firecracker, _) = Burst(0, 100);
			// 250 ms after the burst the shards still show; 301 ms after, none do.
			game.Step(350, false, -1, -1);
			Assert.Contains(Shards(firecracker), s => s.visible);
			game.Step(401, false, -1, -1);
			Assert.DoesNotContain(Shards(firecracker), s => s.visible);
		}

		[Fact]
		public void BurstObjectReturnsAfterItsRestoreDelayOnceItsShardsAreGone() {
			var (game, snowflake, _) = Burst(2, 1000);
			// Score 160 gives level 8, so the level does not hold the snowflake back.
			game.score = 160;
			double t = 1000;
			while(Shards(snowflake).Any(s => s.visible)) {
				t += 16;
				game.Step(t, false, -1, -1);
			}
			Assert.False(snowflake.isActive);
			// t is when the last shard vanished; the snowflake returns only after RestoreDelay
			// more.
			game.Step(t + snowflake.RestoreDelay - 16, false, -1, -1);
			Assert.False(snowflake.isActive);
			game.Step(t + snowflake.RestoreDelay + 16, false, -1, -1);
			Assert.True(snowflake.isActive);
		}

		[Fact]
		public void BeePopsABalloonAtItsNoseAndFallsWhenTapped() {
			var game = Fresh();
			var bee = Active(game.objects.OfType<Bee>().Single(), 100, 300);
			// A balloon at this offset from the bee is popped with no tap, for a point.
			var balloon = Active(Game1.balloons[0], 168, 250);
			game.Step(100, false, -1, -1);
			Assert.False(balloon.isActive);
			Assert.Equal(1, game.score);

			Tap(game, 116, bee.Contains);
			var smashedAt = PositionOf(bee).Y;
			game.Step(132, false, -1, -1);
			game.Step(148, false, -1, -1);
			Assert.True(PositionOf(bee).Y > smashedAt);
		}
	}
}
