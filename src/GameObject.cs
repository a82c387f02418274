/*
 * Root of all screen objects: a fixed-size rectangle at a position, with speed, rotation, a shared
 * random generator, a hit test and drawing from the object atlas.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public abstract class GameObject {
		protected readonly int width, height;

		protected Vector2 position;
		public Vector2 speed;
		public float rotation;
		public bool isActive;

		public static readonly Random r = new Random();

		public abstract bool Update(Game1 game, double totalGameTime, ref int score, ref bool clicked, int mouseX, int mouseY);
		public abstract void Draw(Game1 game);

		public GameObject(int width, int height, bool isActive)
		{
			this.isActive = isActive;
			this.height = height;
			this.width = width;
		}

		public bool Contains(int x, int y) {
			// The uint casts fold both bounds into one test: a point left of or above the object
			// gives a negative difference, which becomes a huge unsigned value and fails.
			unchecked {
				return ((uint)(x - (int)position.X) < (uint)width)
					&& ((uint)(y - (int)position.Y) < (uint)height);
			}
		}

		protected void DrawObject(Game1 game, int textureID, SpriteEffects effects = SpriteEffects.None) {
			var textureTarget = Game1.RectFromID(textureID);
			var center = new Vector2(textureTarget.Width / 2, textureTarget.Height / 2);
			// Offset by half the size because the sprite is drawn around its texture centre.
			var screenTarget = new Rectangle((int)position.X + width / 2, (int)position.Y + height / 2, width, height);
			game.spriteBatch.Draw (game.objectAtlas, screenTarget, textureTarget, Color.White, rotation, center, effects, 0);
		}
	}
}
