/*
 * Screen buttons drawn from the control atlas. Button hit-tests its rectangle and draws one
 * texture, enlarged when drawn as clicked. ToggleButton swaps between two texture ids on each
 * Toggle. ToggleButtonActivatable instead picks one of four ids from kid mode and active state
 * through Set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public class Button {
		Rectangle location;
		protected int textureID;

		public Button(int textureID, Rectangle location) {
			this.textureID = textureID;
			this.location = location;
		}

		public bool Contains(int x, int y) {
			return location.Contains(new Point(x,y));
		}

		public void Draw(Game1 game, bool clicked  = false) {
			Rectangle target = location;
			if(clicked) {
				// Inflate grows each side by a sixteenth, so a 160×80 button is drawn as 180×90.
				target.Inflate(target.Width / 16, target.Height / 16);
			}
			game.spriteBatch.Draw (game.controlAtlas, target, Game1.RectFromID (textureID), Color.White);
		}
	}

	public class ToggleButton : Button {
		int otherTextureID;
		
		public ToggleButton(int textureID, int otherTextureID, Rectangle location) : base(textureID, location) {
			this.otherTextureID = otherTextureID;
		}

		public void Toggle() {
			// Swapping the ids means two Toggle calls restore the first texture.
			var freeId = textureID;
			textureID = otherTextureID;
			otherTextureID = freeId;
		}
	}

	public class ToggleButtonActivatable : Button {
		int textureID_Active;
		int otherTextureID_Active;

		int textureID_Inactive;
		int otherTextureID_Inactive;
		
		public ToggleButtonActivatable(int textureID, int otherTextureID,
		                               int textureID_Inactive, int otherTextureID_Inactive,
		                               Rectangle location) 
			: base(textureID, location) {

			textureID_Active = textureID;
			otherTextureID_Active = otherTextureID;

			this.textureID_Inactive = textureID_Inactive;
			this.otherTextureID_Inactive = otherTextureID_Inactive;
		}

		/// <summary>
		/// Kid mode selects the first pair of ids and the other mode selects the second pair.
		/// isActive then picks the active or inactive id within that pair.
		/// </summary>
		public void Set(bool isKidMode, bool isActive) {
			if(isKidMode) {
				if(isActive) {
					textureID = textureID_Active;
				}
				else {
					textureID = textureID_Inactive;
				}
			}
			else {
				if(isActive) {
					textureID = otherTextureID_Active;
				}
				else {
					textureID = otherTextureID_Inactive;
				}
			}
		}
	}
}
