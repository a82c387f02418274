/*
 * A bomb that floats up and, when clicked, bursts into 40 shards that spread every way from its
 * top-left quarter, keep the bomb's own speed and pop any active balloon they touch for a point
 * each. Shatter records the bomb's level bit in Game1.shattered before the base class plays the
 * sound and launches the shards.
 */
using System;
using Microsoft.Xna.Framework;

namespace BalloonRange {
	public sealed class Bomb : Destructable {
		const int order = 7;
		internal const int textureID = 28;
		
		public Bomb () : base(SoundEffectID.bomb_crash_preview) {
			shards = new Shard[40];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new BombShard();
			}
		}

		protected override bool CheckActivated() {
			return Game1.IsActiveLevel(order);
		}

		protected override void Shatter(Game1 game, double totalGameTime) {
			Game1.shattered |= 1 << order;
			base.Shatter (game, totalGameTime);
		}

		public override int RestoreDelay {
			get {
				return 8000;
			}
		}

		public override void Draw (Game1 game)
		{
			DrawDestructable(game, textureID);
		}
	}

	class BombShard : Shard {
		const int shardTextureId = 7;

		const int speedX = 4;
		const int speedY = 4;
		const float G = 0.1f;

		public BombShard () {
		}
		
		public override float Gravity {
			get { return G; }
		}

		public override void Activate(Vector2 cubePosition, Vector2 cubeSpeed, int cubeWidth, int cubeHeight, Random r) {
			var rx = r.NextDouble();
			// The same rx and ry set both start point and speed, so a shard near the right of the
			// quarter also moves right: rx 0.9 gives speed.X +1.6 before the bomb's speed is
			// added.
			position.X = (float)(rx * cubeWidth / 2);
			var ry = r.NextDouble();
			position.Y = (float)(ry * cubeHeight / 2);
			
			speed.X = (float)((rx - 0.5) * speedX);
			speed.Y = (float)((ry - 0.5) * speedY);
			speed += cubeSpeed;
			position += cubePosition;

			ActivateTrace(r);
		}

		protected override void TouchBalloons(Game1 game, ref int score, double totalGameTime) {
			int x = (int)position.X, y = (int)position.Y;
			foreach(var item in Game1.balloons) {
				if(item.isActive && item.Contains(x, y)) {
					item.Pop(game, totalGameTime);
					score += 1;
				}
			}
		}

		public override void Draw (Game1 game)
		{
			DrawShard (game, shardTextureId, Color.White, new Color (60, 60, 60, 30));
		}
	}
}
