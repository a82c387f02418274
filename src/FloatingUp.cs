/*
 * Base for objects that rise from just below the screen at a random x, drifting sideways at random
 * and pushed back from the left and right edges.
 */
using Microsoft.Xna.Framework;

namespace BalloonRange {
	public abstract class FloatingUp : Poppable {
		public FloatingUp() 
			:base(Game1.screenViewSize.Width/5, Game1.screenViewSize.Height/7, true)
		{
		}

		protected override Vector2 InitialSpeed {
			get {
				// Upward speed is 2 to 2+InitialSpeedBias times verticalFactor. With a bias of 5
				// that is 2 to 7, and 20% less in kids mode.
				var speedTemp = new Vector2(0, -(float)(r.NextDouble()*InitialSpeedBias+2)* Game1.verticalFactor);
				if (Game1.isKidsMode) speedTemp.Y *= 0.8f;
				return speedTemp;
			}
		}
		public static int InitialSpeedBias = 5;

		protected override Vector2 InitialPosition {
			get {
				return new Vector2((float)r.NextDouble() * (Game1.screenViewSize.Width - width),
				                    Game1.screenViewSize.Height);
			}
		}

		protected void Move() {
			var accellX = (float)(r.NextDouble() - 0.5) * Game1.skewFactor;
			speed.X += accellX;
			// rotation keeps 7/8 of itself each frame and settles at -speed.X / (2 * speed.Y), so
			// the tilt follows the drift gradually.
			rotation = (rotation * 14f - speed.X / speed.Y) / 16f;

			position.Y += speed.Y;
			var x = position.X + speed.X;
			if(x < 0) {
				x = 0;
				speed.X += Game1.skewFactor / 2;
			} else if(x > Game1.screenViewSize.Width - width) {
				x = Game1.screenViewSize.Width - width;
				speed.X -= Game1.skewFactor / 2;
			}
			position.X = x;
		}
	}
}
