/*
 * An ornament that floats up and, when clicked, shatters into 40 shards that pop balloons for a
 * point each. The shards spread gently from its top-left quarter without taking its speed, and
 * they are drawn rotating. Each shard is given one of two textures when created: 4 with
 * probability 0.4, otherwise 5. Shatter sets the ornament's level bit in Game1.shattered before
 * the base class plays the sound and releases the shards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange {
	public sealed class Ornament : Destructable {
		const int order = 4;
		internal const int textureID = 23;

		public Ornament () : base(SoundEffectID.ornament_crash_preview) {
			shards = new Shard[40];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new OrnamentShard();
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
				return 1800;
			}
		}

		public override void Draw (Game1 game) {
			DrawDestructable(game, textureID);
		}
	}

	public sealed class OrnamentShard : Shard {
		const int speedX = 1;
		const int speedY = 2;
		const float G = 0.1f;

		/// <summary>
		/// Picked once per shard at construction, so each shard keeps the same texture on every
		/// shatter.
		/// </summary>
		int shardTextureId = Game1.r.NextDouble() > 0.6 ? 4 : 5;

		public OrnamentShard () {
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
			speed.Y = (float)((ry - 0.5) * speedY);
			position += cubePosition;

			ActivateTrace(r, 14);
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
			DrawShard (game, shardTextureId, Color.White, new Color (60, 60, 60, 60), true);
		}
	}
}
