/*
 * A bee that flies right across the screen at a random height, above the ad area, and pops every
 * active balloon its leading edge touches, for a point each. Clicking it smashes it: it flips
 * upside down, stops popping balloons, falls ever faster and sets its level bit in
 * Game1.shattered. Once it leaves the right or bottom edge it restarts at the left. A smashed bee,
 * or one whose level is not active, is then popped and waits RestoreDelay before TryRestore brings
 * it back.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace BalloonRange {
	class Bee : Poppable {
		const int order = 1;
		internal const int textureID = 18;

		bool isSmashed;
		const float speedUp = 0.5f;

		public Bee () : base(Game1.screenViewSize.Width / 7, Game1.screenViewSize.Height / 10, true) {
		}

		public override int RestoreDelay {
			get { return 10000; }
		}
		
		protected override Vector2 InitialSpeed {
			get {
				// Horizontal speed is random in [2, 6), or [1.6, 4.8) in kids mode.
				var speedTemp = new Vector2((float)(r.NextDouble() * 4 + 2), 0);
				if (Game1.isKidsMode) speedTemp.X *= 0.8f;
				return speedTemp;
			}
		}

		protected override Vector2 InitialPosition {
			get {
				return new Vector2(0, (float)(r.NextDouble() * (Game1.screenViewSize.Height - Game1.adHeight - height)));
			}
		}

		public override bool Update(Game1 game, double totalGameTime, ref int score, ref bool clicked, int mouseX, int mouseY) {
			if(isActive) {
				if(position.X > Game1.screenViewSize.Width || position.Y > Game1.screenViewSize.Height) {
					position = InitialPosition;
					speed = InitialSpeed;
					rotation = speed.X * Game1.skewFactor;
					if(isSmashed) {
						Pop(game, totalGameTime);
					} else if(!Game1.IsActiveLevel(order)) {
						Pop(game, -1);
					}
					return false;
				}
				
				if(clicked & !isSmashed && Contains(mouseX, mouseY)) {
					game.PlaySound(SoundEffectID.bee_crash_preview);
					isSmashed = true;
					Game1.shattered |= 1 << order;
				}
				position += speed;
				if(!isSmashed) {
					// The probe point is the bee's right edge at half its height.
					int x = (int)position.X + width, y = (int)position.Y + height / 2;
					foreach(var item in Game1.balloons) {
						if(item.isActive && item.Contains(x, y)) {
							item.Pop(game, totalGameTime);
							score += 1;
						}
					}
				} else {
					speed.Y += speedUp;
				}
			} else if(Game1.IsActiveLevel(order)) {
				TryRestore(totalGameTime);
			}
			return false;
		}

		public override bool TryRestore(double totalGameTime) {
			var restored = base.TryRestore(totalGameTime);
			if(restored) {
				isSmashed = false;
				speed = InitialSpeed;
				position = InitialPosition;
			}
			return restored;
		}

		public override void Draw(Game1 game) {
			if(isActive) {
				var textureRot = SpriteEffects.None;
				if(isSmashed) {
					textureRot = SpriteEffects.FlipVertically;
				}
				DrawObject(game, textureID, textureRot);
			}
		}
	}
}
