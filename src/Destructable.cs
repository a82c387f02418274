/*
 * Base for floating objects that shatter into shards when clicked. While shattered, Update only
 * advances the shards. Once none stays visible it pops the object, which then waits out
 * RestoreDelay. Otherwise it handles escape off the top, a click or movement, and restores an
 * inactive object only while CheckActivated holds. The object and its shards are drawn separately,
 * by DrawDestructable and DrawShattered.
 */
using Microsoft.Xna.Framework;

namespace BalloonRange
{
	public abstract class Destructable : FloatingUp
	{
		protected Shard[] shards;
		protected SoundEffectID crashSound;

		bool isShattered;

		protected abstract bool CheckActivated();
		protected Destructable(SoundEffectID crashSound) {
			this.crashSound = crashSound;
		}

		public override bool Update (Game1 game, double totalGameTime, ref int score, ref bool clicked, int mouseX, int mouseY)
		{
			if(isShattered) {
				var fShattered = false;
				foreach(var item in shards) {
					fShattered |= item.Update(game, ref score, totalGameTime, r);
				}
				if(!fShattered) {
					Pop(game, totalGameTime);
					isShattered = false;
				}
				return false;
			}

			if(isActive && position.Y + height < 0) {
				position.Y = Game1.screenViewSize.Height;
				if(!CheckActivated()) {
					// Escaping costs no score. The object wraps to the bottom, or is removed
					// silently once its level is no longer active.
					Pop(game, -1);
				}
				return false;
			}

			if(isActive) {
				if(clicked && Contains(mouseX, mouseY)) {
					Shatter(game, totalGameTime);
					return false;
				}

				Move();
			} else {
				if(CheckActivated()) {
					TryRestore(totalGameTime);
				}
			}
			return false;
		}

		protected virtual void Shatter(Game1 game, double totalGameTime) {
			game.PlaySound(crashSound);
			isShattered  = true;
			foreach(var item in shards) {
				item.Activate(position, speed, width, height, r);
			}
		}

		protected void DrawDestructable(Game1 game, int textureID) {
			if(isActive && !isShattered) {
				DrawObject(game, textureID);
			}
		}
		public void DrawShattered(Game1 game) {
			if(isShattered) {
				foreach(var item in shards) {
					item.Draw(game);
				}
			}
		}
	}
}
