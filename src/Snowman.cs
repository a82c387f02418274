using Microsoft.Xna.Framework;

namespace BalloonRange {
	/// <summary>
	/// A snowman bursts into 20 SnowmanShard pieces. It returns 5 seconds after its last shard
	/// disappears.
	/// </summary>
	public sealed class Snowman : Destructable {
		const int order = 6;
		internal const int textureID = 26;

		public Snowman () : base(SoundEffectID.snowman_crush_preview) {
			shards = new Shard[20];
			for(int i = 0; i < shards.Length; i++) {
				shards[i] = new SnowmanShard();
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
				return 5000;
			}
		}

		public override void Draw (Game1 game) {
			DrawDestructable(game, textureID);
		}
	}

	/// <summary>
	/// A snowman's pieces freeze the balloons they touch, as a snowflake's do, with a texture of
	/// their own.
	/// </summary>
	public sealed class SnowmanShard : SnowflakeShard {
		const int shardTextureId = 8;

		public override void Draw (Game1 game) {
			DrawShard (game, shardTextureId, Color.White, new Color(10, 10, 10, 10), true);
		}
	}
}
