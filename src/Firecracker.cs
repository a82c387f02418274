/*
 * A firecracker that floats up and, when clicked, explodes into 40 fast shards that pop balloons
 * for a point each. Each explosion picks one of four crash sounds at random. The integer game time
 * then picks one of two firecracker textures and one of three shard textures, the latter shared by
 * all its shards. FirecrackerShard overrides Update so its shards also vanish 300 time units after
 * the explosion, and they still test balloons in the frame they vanish.
 */
using System;
using Microsoft.Xna.Framework;

namespace BalloonRange
{
	public sealed class Firecracker : Destructable
	{
		const int order = 0;
		internal static int textureID = 19;

		public Firecracker () : base(SoundEffectID.firecracker_preview0) {
			shards = new Shard[40];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new FirecrackerShard();
			}
		}

		protected override bool CheckActivated() {
			return Game1.IsActiveLevel(order);
		}

		static SoundEffectID RandomFirecracker() {
			// The sound is picked at random from the four consecutive firecracker SoundEffectID
			// values.
			return SoundEffectID.firecracker_preview0 + r.Next(4);
		}		

		protected override void Shatter(Game1 game, double totalGameTime) {
			Game1.shattered |= 1 << order;
			// Chosen before base.Shatter, which plays crashSound.
			crashSound = RandomFirecracker();
			base.Shatter (game, totalGameTime);

			var t = (int)totalGameTime;
			// textureID is static, so every firecracker shares this choice. For example, t = 1235
			// gives texture 20 and shard texture 2.
			textureID = t % 2 + 19;
			var shardTextureId = t % 3;

			foreach(FirecrackerShard item in shards) {
				item.explosionTime = totalGameTime;
				item.shardTextureId = shardTextureId;
			}
		}

		public override int RestoreDelay {
			get {
				return 900;
			}
		}

		public override void Draw (Game1 game) {
			DrawDestructable(game, textureID);
		}
	}

	class FirecrackerShard : Shard {
		const int speedX = 8;
		const int speedY = 8;
		const float G = 0.2f;

		internal double explosionTime;
		internal int shardTextureId;

		public FirecrackerShard () {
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
			// Shards inherit half the firecracker's speed.
			speed += cubeSpeed / 2;

			ActivateTrace(r, 20);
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

		public override bool Update (Game1 game, ref int score, double totalGameTime, Random r)
		{
			if(!visible) {
				return false;
			}

			speed.Y += Gravity;
			position += speed;
			// Unlike the base Shard, this uses the full screen height as the bottom limit, not the
			// top of the ad area.
			if(totalGameTime - explosionTime > 300 
			   || position.Y > Game1.screenViewSize.Height
			   || position.X < 0 || position.X > Game1.screenViewSize.Width) {
				visible = false;
			} 
			TouchBalloons(game, ref score, totalGameTime);
			UpdateTraces(r);

			return visible;
		}

		public override void Draw (Game1 game)
		{
			DrawShard (game, shardTextureId, Color.White, new Color(40, 40, 40, 40));
		}
	}
}
