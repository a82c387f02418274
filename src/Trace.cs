using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	/// <summary>
	/// One point of a shard's trail, drawn as a square of the shard's texture centred on it.
	/// </summary>
	public class Trace {
		public Vector2 position;

		public void Draw(Game1 game, Rectangle textureTarget, int size, Color color) {
			var screenTarget = new Rectangle((int)position.X, (int)position.Y, size, size);
			var center = new Vector2(textureTarget.Width / 2, textureTarget.Height / 2);
			game.spriteBatch.Draw (game.shardAtlas, screenTarget, textureTarget, color, 0, center, SpriteEffects.None, 0);
		}
	}
}
