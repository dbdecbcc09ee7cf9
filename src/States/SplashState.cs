/*
 * Runs the title screen: each update lifts the shared water level toward a fixed target, and
 * drawing squashes and flips the title image according to that level. Escape or the pad's Back
 * button raises Done, while a fresh Enter press snaps the water to its target and pushes a
 * placement state for a new game.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Lorvetor.States
{
	internal class SplashState : State 
	{
		public event EventHandler Done;
		public event EventHandler<NewStateEventArgs> PushState;
		public event EventHandler<NewStateEventArgs> SwitchState;

		private Water m_water;
		/// <summary>
		/// Holds the previous keyboard state so Enter counts only on the update where it goes from
		/// up to down; it is seeded in the constructor so a key already held at creation does not
		/// trigger a start.
		/// </summary>
		private KeyboardState m_oldKbState;

		public SplashState(Water water)
		{
			m_water = water;
			m_oldKbState = Keyboard.GetState();
		}

		public void AddEventHandlers()
		{
		}

		public void RemoveEventHandlers()
		{
		}

		private void End()
		{
			if (Done != null)
				Done(this, null);
		}

		public void Update(GameTime gameTime)
		{
			// Moves the water line one pixel up the screen per update until it reaches
			// TARGET_WATER_LEVEL.
			if (m_water.Height > Constants.TARGET_WATER_LEVEL)
				m_water.Height -= 1;

			KeyboardState kb = Keyboard.GetState();
			if ((GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) ||
				(kb.IsKeyDown(Keys.Escape)))
			{
				End();
			}

			if (m_oldKbState.IsKeyUp(Keys.Enter) &&
				kb.IsKeyDown(Keys.Enter))
			{
				m_water.Height = Constants.TARGET_WATER_LEVEL;

				if (PushState != null)
					PushState(this, new NewStateEventArgs(new PlaceState(new TetrisGame())));
			}

			m_oldKbState = kb;
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			int width = StaticContent.Title.Width / 2;
			int height = StaticContent.Title.Height / 2;
			Vector2 titleCenter = new Vector2(100, 240);
			Vector2 origin = new Vector2(width, height);

			// With title half-height h and centre y 240: when the water is at or above 240-h, the
			// upright title's top edge sits on the water line; between 240-h and 240-h/2 the
			// upright image shrinks from scale 1 to 0; between 240-h/2 and 240 it grows back
			// flipped; below that it is drawn flipped at full size. For h 40, water 230 gives a
			// flipped scale of (230-220)/40*2 = 0.5.
			if (m_water.Height <= titleCenter.Y - height)
				spriteBatch.Draw(StaticContent.Title, new Vector2(titleCenter.X, m_water.Height + height) - origin, Color.White);
			else if (m_water.Height <= titleCenter.Y - height/2)
			{
				Vector2 scale = new Vector2(1, (titleCenter.Y - height/2 - m_water.Height) / height * 2);
				spriteBatch.Draw(StaticContent.Title, titleCenter, null, Color.White, 0, origin, scale, SpriteEffects.None, 0);
			}
			else if (m_water.Height <= titleCenter.Y)
			{
				Vector2 scale = new Vector2(1, (m_water.Height - titleCenter.Y + height/2) / height * 2);
				spriteBatch.Draw(StaticContent.Title, titleCenter, null, Color.White, 0, origin, scale, SpriteEffects.FlipVertically, 0);
			}
			else
				spriteBatch.Draw(StaticContent.Title, titleCenter, null, Color.White, 0, origin, 1, SpriteEffects.FlipVertically, 0);
		}

		private void DrawCentered(SpriteBatch spriteBatch, string text, SpriteFont font, Color color, float y)
		{
			// Centres text horizontally on x 100, half the view width, at a fraction of the view
			// height.
			Vector2 size = font.MeasureString(text);
			spriteBatch.DrawString(
				font,
				text,
				new Vector2(100, Constants.VIEW_HEIGHT * y) - 0.5f * size,
				color);
		}

		public void DrawHUD(GameTime gameTime, SpriteBatch spriteBatch)
		{
			if (m_water.Height <= 240)
			{
				DrawCentered(spriteBatch, "Z = Rotate Left (CCW)", StaticContent.SmallFont, Color.White, 0.6f);
				DrawCentered(spriteBatch, "X = Rotate Right (CW)", StaticContent.SmallFont, Color.White, 0.63f);
				DrawCentered(spriteBatch, "Left = Move Left", StaticContent.SmallFont, Color.White, 0.66f);
				DrawCentered(spriteBatch, "Right = Move Right", StaticContent.SmallFont, Color.White, 0.69f);
				DrawCentered(spriteBatch, "Space = Drop", StaticContent.SmallFont, Color.White, 0.72f);
				DrawCentered(spriteBatch, "ESC = Quit", StaticContent.SmallFont, Color.White, 0.75f);
				DrawCentered(spriteBatch, "Press ENTER to start", StaticContent.Font, Color.White, 0.85f);
				DrawCentered(spriteBatch, "Copyright © 2014 Alex Sample", StaticContent.SmallFont, Color.White, 0.95f);
			}
		}
	}
}
