/*
 * A cloud that floats up and, when clicked, breaks into 40 rain shards that fall from its top-left
 * quarter. Rain pops nothing and scores nothing: each active, dry balloon it touches becomes wet
 * and has its vertical speed halved. This happens only once per balloon, because wet balloons are
 * skipped. Shatter sets the cloud's level bit in Game1.shattered before the base class plays the
 * sound and releases the shards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public sealed class Cloud : Destructable
	{
		const int order = 3;
		internal const int textureID = 22;

		public Cloud () : base(SoundEffectID.cloud_crash_preview)
		{
			shards = new Shard[40];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new CloudShard();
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
				return 1500;
			}
		}

		public override void Draw (Game1 game) {
			DrawDestructable(game, textureID);
		}
	}

	public sealed class CloudShard : Shard {
		const int shardTextureId = 6;
		
		const int speedX = 1;
		const int speedY = 1;
		const float G = 0.1f;

		public CloudShard () {
		}

		public override float Gravity {
			get { return G; }
		}
		
		public override void Activate(Vector2 cubePosition, Vector2 cubeSpeed, int cubeWidth, int cubeHeight, Random r) {
			var rx = r.NextDouble();
			position.X = (float)(rx * cubeWidth / 2);
			var ry = r.NextDouble();
			position.Y = (float)(ry * cubeHeight / 2);
			
			speed.X = (float)((rx - 0.5) * speedX);
			// Rain ignores the cloud's speed and starts falling at 1 per frame, drifting sideways
			// by at most ±0.5.
			speed.Y = speedY;
			position += cubePosition;

			ActivateTrace(r, 7);
		}

		protected override void TouchBalloons(Game1 game, ref int score, double totalGameTime) {
			int x = (int)position.X, y = (int)position.Y;
			foreach(var item in Game1.balloons) {
				if(item.isActive && item.Contains(x, y) && !item.isWet) {
					item.speed.Y /= 2;
					item.isWet = true;
				}
			}
		}

		public override void Draw (Game1 game)
		{
			DrawShard (game, shardTextureId, Color.White, new Color (100, 100, 100, 80));
		}
	}
}
