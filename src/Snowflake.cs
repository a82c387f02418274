/*
 * A snowflake that floats up and, when clicked, breaks into 20 slow shards that drift down from
 * its top-left quarter. They pop nothing and score nothing. Each active balloon a shard touches
 * stays frozen until 2000 time units later, renewed on every frame of contact. Shatter sets the
 * snowflake's level bit in Game1.shattered before the base class plays the sound and releases the
 * shards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public sealed class Snowflake : Destructable
	{
		const int order = 2;
		internal const int textureID = 21;

		public Snowflake () : base(SoundEffectID.snowflake_crash_preview)
		{
			shards = new Shard[20];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new SnowflakeShard();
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
				return 1200;
			}
		}

		public override void Draw (Game1 game) {
			DrawDestructable(game, textureID);
		}
	}

	public class SnowflakeShard : Shard {
		const int shardTextureId = 3;

		const double speedX = 1;
		const float speedY = 0.1f;
		const float G = 0.05f;

		public SnowflakeShard () {
		}

		public override float Gravity {
			get { return G; }
		}

		public override void Activate(Vector2 cubePosition, Vector2 cubeSpeed, int cubeWidth, int cubeHeight, Random r) {
			var rx = r.NextDouble();
			position.X = (float)(rx * cubeWidth / 2);
			var ry = r.NextDouble();
			position.Y = (float)(ry * cubeHeight / 2);
			
			// Shards drift sideways by at most ±0.5 and start falling at 0.1 per frame under a
			// gravity of 0.05, slower than other shards.
			speed.X = (float)((rx - 0.5) * speedX);
			speed.Y = speedY;
			position += cubePosition;

			ActivateTrace(r, 20);
		}

		protected override void TouchBalloons(Game1 game, ref int score, double totalGameTime) {
			int x = (int)position.X, y = (int)position.Y;
			foreach(var item in Game1.balloons) {
				if(item.isActive && item.Contains(x, y)) {
					item.frozenUntil = totalGameTime + 2000;
				}
			}
		}

		public override void Draw (Game1 game) {
			DrawShard (game, shardTextureId, Color.White, new Color(10, 10, 10, 10), true);
		}
	}
}
