/*
 * Base for the particles a destructable releases. Activate places the shard, and ActivateTrace
 * sizes it and makes it visible. Update applies gravity, moves the shard and hides it once it
 * leaves the screen sides or reaches the ad area; otherwise the shard acts on the balloons it
 * touches. Each shard drags a trail of 50 jittered trace points, drawn shrinking behind it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRange
{
	public abstract class Shard {
		protected float size;
		public Vector2 position;
		public Vector2 speed;
		public bool visible;
		
		public Trace[] traces;

		public abstract float Gravity {
			get;
		}

		public abstract void Activate(Vector2 cubePosition, Vector2 cubeSpeed, int cubeWidth, int cubeHeight, Random r);
		protected abstract void TouchBalloons(Game1 game, ref int score, double totalGameTime);

		public abstract void Draw (Game1 game);

		public Shard () {
			traces = new Trace[50];
			for(int i = 0; i < traces.Length; i++) {
				traces[i] = new Trace();
			}
		}

		protected void ActivateTrace(Random r, int size = 10) {
			// Size is random between size and twice size, times horizontalFactor.
			this.size = (float)((r.NextDouble() * size + size) * Game1.horizontalFactor);
			for(int i = 0; i < traces.Length; i++) {
				traces[i].position = position;
			}
			visible = true;
		}

		public virtual bool Update(Game1 game, ref int score, double totalGameTime, Random r) {
			if(!visible) {
				return false;
			}

			speed.Y += Gravity;
			position += speed;
			if(position.Y > Game1.screenViewSize.Height - Game1.adHeight 
			   || position.X < 0 || position.X > Game1.screenViewSize.Width) {
				visible = false;
			} else {
				TouchBalloons(game, ref score, totalGameTime);
			}
			UpdateTraces(r);
			
			return visible;
		}

		protected void UpdateTraces(Random r) {
			float traceRandX = Game1.horizontalFactor * 2, traceRandY = Game1.verticalFactor * 2;
			var prevPos = position;
			for(int i = 0; i < traces.Length; i++) {
				var prev = traces[i].position;
				traces[i].position = prevPos;
				// Each trace takes the old position of the one before it (the first takes the
				// shard's), plus up to ±horizontalFactor and ±verticalFactor of jitter, so the
				// trail lags one frame per point.
				prevPos.X = prev.X + (float)((r.NextDouble() - 0.5) * traceRandX);
				prevPos.Y = prev.Y + (float)((r.NextDouble() - 0.5) * traceRandY);
			}
			
		}

		public void DrawShard(Game1 game, int shardTextureID, Color color, Color traceColor, bool rotate = false) {
			if(visible) {
				var textureTarget = Game1.ShardRectFromID(shardTextureID);
				double prevSize = 1;
				for(int i = 0; i < traces.Length; i++) {
					// Trace sizes fall as size/1, size/1.25, size/1.5 and so on, and drawing stops
					// at the first below 4. A size of 20 therefore draws 17 traces: 20, 16, 13, 11
					// and on down to 4.
					int s = (int)(size / prevSize);
					prevSize += 0.25;
					if(s < 4) {
						break;
					}
					var item = traces[i];
					item.Draw(game, textureTarget, s, traceColor);
				}
				var screenTarget = new Rectangle((int)position.X, (int)position.Y, (int)size, (int)size);
				var center = new Vector2(textureTarget.Width / 2, textureTarget.Height / 2);
				var rot = rotate ? position.X * Game1.skewFactor : 0;
				game.spriteBatch.Draw (game.shardAtlas, screenTarget, textureTarget, color, rot, center, SpriteEffects.None, 0);
			}
		}
	}
}
