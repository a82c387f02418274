/*
 * Adds pop-and-restore timing. Pop deactivates the object and sets restoreTime to the given time
 * plus RestoreDelay. TryRestore reactivates it at a fresh InitialPosition and InitialSpeed once
 * game time passes restoreTime.
 */
using Microsoft.Xna.Framework;

namespace BalloonRange
{
	public abstract class Poppable : GameObject {
		int restoreTime;

		public abstract int RestoreDelay {
			get;
		}		
		protected abstract Vector2 InitialSpeed {
			get;
		}
		protected abstract Vector2 InitialPosition {
			get;
		}

		public Poppable (int width, int height, bool isActive)
			: base(width, height, isActive)
		{
			position = InitialPosition;
			speed = InitialSpeed;
			// Every poppable starts inactive whatever the argument, so it first appears once game
			// time exceeds RestoreDelay.
			this.isActive = false;
			restoreTime = RestoreDelay;
		}
		
		public virtual void Pop(Game1 game, double totalGameTime) {
			isActive = false;
			restoreTime = (int)(totalGameTime + RestoreDelay);
		}

		public virtual bool TryRestore(double totalGameTime) {
			if(isActive) {
				return true;
			}
			if(totalGameTime > restoreTime) {
				position = InitialPosition;
				speed = InitialSpeed;
				isActive = true;
				return true;
			}
			return false;
		}
	}
}
