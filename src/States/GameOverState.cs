/*
 * Shows the final board under a Game Over message and raises Done when Enter is down. Drawing
 * reuses the finished game's background, current tetrimino and every remaining piece, none of them
 * offset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Lorvetor.States
{
	internal class GameOverState : State 
	{
		public event EventHandler Done;
		public event EventHandler<NewStateEventArgs> PushState;
		public event EventHandler<NewStateEventArgs> SwitchState;

		private TetrisGame m_game;

		public GameOverState(TetrisGame game)
		{
			m_game = game;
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
			KeyboardState kb = Keyboard.GetState();
			// Enter is checked as held rather than as a new press, so Done is raised on every
			// update while the key stays down.
			if (kb.IsKeyDown(Keys.Enter))
			{
				End();
			}
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(StaticContent.Background, new Vector2(0, 0), Color.White);

			m_game.Tetrimino.Draw(spriteBatch);

			foreach (GamePiece piece in m_game.Pieces.Values) {
				piece.Draw(spriteBatch, 0);
			}
		}

		private void DrawCentered(SpriteBatch spriteBatch, string text, SpriteFont font, Color color, float y)
		{
			Vector2 size = font.MeasureString(text);
			spriteBatch.DrawString(
				font,
				text,
				new Vector2(100, Constants.VIEW_HEIGHT * y) - 0.5f * size,
				color);
		}

		public void DrawHUD(GameTime gameTime, SpriteBatch spriteBatch)
		{
			// Both lines are centred on x 100, at one half and two thirds of the view height.
			DrawCentered(spriteBatch, "Game Over", StaticContent.Font, Color.White, 0.5f);
			DrawCentered(spriteBatch, "Press ENTER", StaticContent.Font, Color.White, 0.67f);
		}
	}
}
