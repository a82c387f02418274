using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BalloonRange
{
	/// <summary>
	/// The game: balloons rise up a portrait view and a tap pops one for a point. Every
	/// pointsPerLevel points bring a level, and level n brings the object of order n - 1.
	/// </summary>
	public class Game1 : Game {
		public static readonly Rectangle screenViewSize = new Rectangle(0, 0, 480, 800);
		public static readonly float horizontalFactor = screenViewSize.Width / 480f;
		public static readonly float verticalFactor = screenViewSize.Height / 800f;
		public const float skewFactor = 0.1f;
		// The strip at the bottom is kept free for an ad. No ad service is rebuilt, so it stays empty.
		public static readonly int adHeight = (int)(80 * verticalFactor);
		public const int penalty = 3;
		public static readonly string penaltyStr = "-" + penalty;

		public static int activateMoreBalloons;
		public static bool isKidsMode;
		public static int shattered;
		public static Balloon[] balloons;
		public static readonly Random r = new Random();

		const int pointsPerLevel = 20;
		const int atlasColumns = 8;
		static int level;

		public SpriteBatch spriteBatch;
		public SpriteFont Font1;
		public Texture2D objectAtlas, shardAtlas, controlAtlas;

		SoundEffect[] sounds;
		internal GameObject[] objects;
		internal ToggleButton pauseButton;
		internal ToggleButtonActivatable kidsButton;
		ProgressBar progressBar;
		internal int score;
		internal bool paused;
		bool wasPressed;

		public Game1() {
			var graphics = new GraphicsDeviceManager(this);
			graphics.PreferredBackBufferWidth = screenViewSize.Width;
			graphics.PreferredBackBufferHeight = screenViewSize.Height;
			Content.RootDirectory = "Content";
			IsMouseVisible = true;
		}

		public static bool IsActiveLevel(int order) {
			return level > order;
		}

		/// <summary>
		/// The atlases are grids of atlasColumns columns: 64-pixel cells for objects and controls,
		/// 32-pixel cells for shards.
		/// </summary>
		public static Rectangle RectFromID(int id) {
			return CellFromID(id, 64);
		}

		public static Rectangle ShardRectFromID(int id) {
			return CellFromID(id, 32);
		}

		static Rectangle CellFromID(int id, int size) {
			return new Rectangle(id % atlasColumns * size, id / atlasColumns * size, size, size);
		}

		public void PlaySound(SoundEffectID id) {
			sounds[(int)id].Play();
		}

		protected override void LoadContent() {
			spriteBatch = new SpriteBatch(GraphicsDevice);
			objectAtlas = Content.Load<Texture2D>("objectAtlas");
			shardAtlas = Content.Load<Texture2D>("shardAtlas");
			controlAtlas = Content.Load<Texture2D>("controlAtlas");
			Font1 = Content.Load<SpriteFont>("Font1");
			// The sounds are plain .wav files beside the built content, named after their IDs.
			sounds = new SoundEffect[(int)SoundEffectID.totalNum];
			for(int i = 0; i < sounds.Length; i++) {
				sounds[i] = SoundEffect.FromFile(Path.Combine(AppContext.BaseDirectory, Content.RootDirectory, (SoundEffectID)i + ".wav"));
			}

			balloons = new Balloon[16];
			for(int i = 0; i < balloons.Length; i++) {
				balloons[i] = new Balloon(i % 8);
			}
			objects = new GameObject[] {
				new Firecracker(), new Bee(), new Snowflake(), new Cloud(), new Ornament(), new Snowman(), new Bomb()
			};

			int w = screenViewSize.Width, buttonSize = w / 8;
			pauseButton = new ToggleButton(0, 1, new Rectangle(w - buttonSize - 10, 10, buttonSize, buttonSize));
			kidsButton = new ToggleButtonActivatable(2, 3, 4, 5, new Rectangle(w - 2 * buttonSize - 20, 10, buttonSize, buttonSize));
			progressBar = new ProgressBar(Content.Load<Texture2D>("progressBackground"), Content.Load<Texture2D>("progressForeground"),
			                              new Rectangle(10, 10 + buttonSize / 2, w / 2, buttonSize / 3));
		}

		protected override void Update(GameTime gameTime) {
			if(Keyboard.GetState().IsKeyDown(Keys.Escape)) {
				Exit();
			}
			var mouse = Mouse.GetState();
			var pressed = mouse.LeftButton == ButtonState.Pressed;
			Step(gameTime.TotalGameTime.TotalMilliseconds, pressed && !wasPressed, mouse.X, mouse.Y);
			wasPressed = pressed;
			base.Update(gameTime);
		}

		/// <summary>
		/// One frame of play. The buttons take a tap first; while paused nothing else moves.
		/// </summary>
		internal void Step(double totalGameTime, bool clicked, int mouseX, int mouseY) {
			if(clicked && pauseButton.Contains(mouseX, mouseY)) {
				paused = !paused;
				pauseButton.Toggle();
				clicked = false;
			} else if(clicked && paused && kidsButton.Contains(mouseX, mouseY)) {
				isKidsMode = !isKidsMode;
				clicked = false;
			}
			kidsButton.Set(isKidsMode, paused);

			if(!paused) {
				foreach(var item in objects) {
					item.Update(this, totalGameTime, ref score, ref clicked, mouseX, mouseY);
				}
				foreach(var item in balloons) {
					var wasActive = item.isActive;
					item.Update(this, totalGameTime, ref score, ref clicked, mouseX, mouseY);
					// A balloon that comes back or retires counts at once, so no more than the
					// target come back or retire in one frame.
					if(item.isActive != wasActive) {
						activateMoreBalloons += wasActive ? 1 : -1;
					}
				}
			}

			level = score / pointsPerLevel;
			activateMoreBalloons = Math.Min(4 + level, balloons.Length - 1) - balloons.Count(b => b.isActive);
			progressBar.Update(score % pointsPerLevel, pointsPerLevel, Color.Gold);
		}

		protected override void Draw(GameTime gameTime) {
			GraphicsDevice.Clear(Color.SkyBlue);
			spriteBatch.Begin();
			foreach(var item in balloons) {
				item.Draw(this);
			}
			foreach(var item in objects) {
				item.Draw(this);
			}
			foreach(var item in objects) {
				(item as Destructable)?.DrawShattered(this);
			}
			spriteBatch.DrawString(Font1, score.ToString(), new Vector2(10, 10), Color.White);
			progressBar.Draw(spriteBatch);
			var mouse = Mouse.GetState();
			var held = mouse.LeftButton == ButtonState.Pressed;
			pauseButton.Draw(this, held && pauseButton.Contains(mouse.X, mouse.Y));
			kidsButton.Draw(this, held && kidsButton.Contains(mouse.X, mouse.Y));
			spriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
