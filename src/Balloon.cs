/*
 * A balloon that rises, scores a point when clicked and loses Game1.penalty points (never below
 * zero) when it escapes off the top. Update handles escape first, then a click, then freezing or
 * movement, and tries to restore an inactive balloon only while Game1.activateMoreBalloons is
 * positive. Update and Pop share displayScoreChangeFrames with Draw: a positive count shows "+1",
 * a negative one the penalty text, and Draw steps it back toward zero one frame at a time while
 * hiding the balloon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public sealed class Balloon : FloatingUp
	{
		public readonly int spriteID;

		/// <summary>
		/// Signed frame counter: +10 after a pop, -10 after an escape.
		/// </summary>
		internal sbyte displayScoreChangeFrames;
		/// <summary>
		/// Set by snowflake shards. The balloon stays frozen while game time is below it, and Pop
		/// resets it to -1.
		/// </summary>
		public double frozenUntil;
		bool isFrozen;
		public bool isWet;

		public Balloon (int spriteID) {
			this.spriteID = spriteID;
		}

		public override int RestoreDelay {
			get {
				return 500;
			}
		}

		public override bool Update (Game1 game, double totalGameTime, ref int score, ref bool clicked, int mouseX, int mouseY) {
			if(isActive && position.Y + height < 0) {
				position.Y = Game1.screenViewSize.Height;
				isWet = false;
				// With score 2 and a penalty of 5 the score becomes 0, not -3.
				score = Math.Max(score - Game1.penalty, 0);
				if(Game1.activateMoreBalloons < 0) {
					// A time of -1 removes the balloon without the pop sound, because Pop plays it
					// only for non-negative times.
					Pop(game, -1);
				}
				// Set after Pop, which writes +10, so the penalty text is shown rather than "+1".
				displayScoreChangeFrames = -10;
				return false;
			}

			if(isActive) {
				if (clicked && Contains(mouseX, mouseY)) {
					Pop (game, totalGameTime);
					displayScoreChangeFrames = 10;
					score += 1;
					// Consumes the click, so objects updated after this one in the same frame do
					// not react to it.
					clicked = false;
					return false;
				}

				isFrozen = totalGameTime < frozenUntil;
				if (isFrozen) {
					return true;
				}

				Move ();
				return false;
			}

			if(Game1.activateMoreBalloons > 0) {
				return TryRestore(totalGameTime);
			}
			return false;
		}

		public override bool TryRestore (double totalGameTime)
		{
			if(isActive) {
				return true;
			}

			var restored = base.TryRestore (totalGameTime);
			if(restored) {
				isWet = false;
				isFrozen = false;
			}
			return restored;
		}

		static void PlayPop(Game1 game, bool isFrozen, bool isWet) {
			var pop = isFrozen ? SoundEffectID.frozenPop_preview : (isWet ? SoundEffectID.pop_preview_wet : SoundEffectID.pop_preview);
			game.PlaySound (pop);
		}

		public override void Pop (Game1 game, double totalGameTime)
		{
			base.Pop (game, totalGameTime);
			
			if(totalGameTime >= 0) {
				PlayPop(game,isFrozen, isWet);
			}

			frozenUntil = -1;
			displayScoreChangeFrames = 10;
		}

		public override void Draw (Game1 game)
		{
			if(displayScoreChangeFrames < 0) {
				game.spriteBatch.DrawString (game.Font1, Game1.penaltyStr,
				                             new Vector2(position.X,10*Game1.verticalFactor),
				                             new Color(255,0,0,128), 0, Vector2.Zero,
				                             Game1.verticalFactor*0.9f, SpriteEffects.None, 0);
				displayScoreChangeFrames++;
				return;
			}
			if(displayScoreChangeFrames > 0) {
				game.spriteBatch.DrawString (game.Font1, "+1", position,
				                             new Color(0,255,0,128), 0, Vector2.Zero,
				                             Game1.verticalFactor*0.6f, SpriteEffects.None, 0);
				displayScoreChangeFrames--;
				return;
			}

			if(isActive) {
				// Frozen balloons use texture 17 instead of their own sprite, and wetness shifts
				// the id by 8, so a wet sprite 2 draws texture 10.
				int textureId = isFrozen ? 17 : spriteID;
				if(isWet) {
					textureId += 8;
				}
				DrawObject(game, textureId);
			}
			
		}
	}
}
