/*
 * Draws a background texture and, over it, the foreground cut to value/scale of its width, both in
 * the source and on screen, so the fill is cropped rather than stretched.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public class ProgressBar {
		Texture2D background;
		Texture2D foreground;
		Rectangle location;

		int value, scale;
		Color color;

		public ProgressBar (Texture2D background, Texture2D foreground, Rectangle location) {
			this.background = background;
			this.foreground = foreground;
			this.location = location;

			// Starting at 1 lets Draw run before the first Update, drawing an empty fill.
			scale = 1;
		}

		public void Update(int value, int scale, Color color) {
			this.value = value;
			this.scale = scale;
			this.color = color;
		}

		public void Draw(SpriteBatch spriteBatch) {

			spriteBatch.Draw (background, location, Color.White);
			
			var sourceRect = new Rectangle(0, 0, 
			                               (foreground.Width * value) / scale,
			                               foreground.Height);
			// Integer division: value 3 of scale 4 on a 200-pixel-wide bar draws 150 pixels.
			var screenRect = new Rectangle(location.Left,location.Top,
			                               (location.Width*value)/scale, location.Height);
			spriteBatch.Draw (foreground, screenRect, sourceRect, color);
		}
	}
}
