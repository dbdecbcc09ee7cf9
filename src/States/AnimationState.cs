using System;
using System.Collections.Generic;

using Lorvetor.Model.EventArgs;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.States
{
	/// <summary>
	/// An animation state.
	/// </summary>
	class AnimationState : State
	{
		/// <summary>
		/// The current game.
		/// </summary>
		private TetrisGame m_game;

		/// <summary>
		/// The queue of animations to be played.
		/// </summary>
		private Queue<Animation> m_animations;

		/// <summary>
		/// Called when the state is done.
		/// </summary>
		public event EventHandler Done;

		/// <summary>
		/// Called to push a new state on top of the current state.
		/// </summary>
		public event EventHandler<NewStateEventArgs> PushState
		{
			add {}
			remove {}
		}

		/// <summary>
		/// Called to switch to a new state.
		/// </summary>
		public event EventHandler<NewStateEventArgs> SwitchState
		{
			add {}
			remove {}
		}

		/// <summary>
		/// Initializes a new <see cref="AnimationState"/> instance.
		/// </summary>
		/// <param name="game">The game for this state.</param>
		/// <param name="animation">The animation for this state.</param>
		public AnimationState(TetrisGame game, Animation animation)
		{
			m_game = game;
			m_animations = new Queue<Animation>();
			QueueAnimation(animation);
		}

		/// <summary>
		/// Adds event handlers to the game.
		/// </summary>
		public void AddEventHandlers()
		{
			m_game.Well.AddedPiece += AddedPiece;
			m_game.Well.MovedDownPieces += MovedDownPieces;
			m_game.Well.MovedUpPieces += MovedUpPieces;
			m_game.Well.RemovedRows += RemovedRows;
		}

		/// <summary>
		/// Removes event handlers from the game.
		/// </summary>
		public void RemoveEventHandlers()
		{
			m_game.Well.AddedPiece -= AddedPiece;
			m_game.Well.MovedDownPieces -= MovedDownPieces;
			m_game.Well.MovedUpPieces -= MovedUpPieces;
			m_game.Well.RemovedRows -= RemovedRows;
		}

		/// <summary>
		/// Triggers the Done event.
		/// </summary>
		private void End()
		{
			if (Done != null)
			{
				Done(this, null);
			}
		}

		/// <summary>
		/// Updates the game logic.
		/// </summary>
		/// <param name="gameTime">The elapsed time in game.</param>
		public void Update(GameTime gameTime)
		{
			if (m_animations.Count != 0)
			{
				m_animations.Peek().Step();
			}
		}

		/// <summary>
		/// Draws the current frame.
		/// </summary>
		/// <param name="gameTime">The elapsed time in game.</param>
		/// <param name="spriteBatch">The sprite batch to use.</param>
		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(StaticContent.Background, new Vector2(0, 0), Color.White);

			if (m_animations.Count != 0)
			{
				m_animations.Peek().Draw(spriteBatch);
			}
		}

		/// <summary>
		/// Draws the heads-up display.
		/// </summary>
		/// <param name="gameTime">The elapsed time in game.</param>
		/// <param name="spriteBatch">The sprite batch to use.</param>
		public void DrawHUD(GameTime gameTime, SpriteBatch spriteBatch)
		{
		}

		/// <summary>
		/// Queues up an animation.
		/// </summary>
		/// <param name="animation">The animation to queue up.</param>
		private void QueueAnimation(Animation animation)
		{
			animation.Done += AnimationDone;
			m_animations.Enqueue(animation);
		}

		/// <summary>
		/// Handles the end of an animation.
		/// </summary>
		/// <param name="sender">The animation sending the event.</param>
		/// <param name="e">The arguments for the event.</param>
		private void AnimationDone(object sender, EventArgs e)
		{
			while (m_animations.Count != 0)
			{
				Animation animation = m_animations.Peek();
				animation.Done -= AnimationDone;
				m_animations.Dequeue();

				if (animation == sender)
				{
					break;
				}
			}

			if (m_animations.Count == 0)
			{
				End();
			}
		}

		/// <summary>
		/// Handles the well adding a piece.
		/// </summary>
		/// <param name="sender">The well sending the event.</param>
		/// <param name="e">Extra information for the event.</param>
		private void AddedPiece(object sender, AddedPieceEventArgs e)
		{
			QueueAnimation(new Animations.AddedPieceAnimation(m_game, e.Piece));
		}

		/// <summary>
		/// Handles the well moving down some pieces.
		/// </summary>
		/// <param name="sender">The well sending the event.</param>
		/// <param name="e">Extra information for the evet.</param>
		private void MovedDownPieces(object sender, MovedPiecesEventArgs e)
		{
			QueueAnimation(new Animations.MoveDownPiecesAnimation(m_game, e.PieceIDs));
		}

		/// <summary>
		/// Handles the well moving up some pieces.
		/// </summary>
		/// <param name="sender">The well sending the event.</param>
		/// <param name="e">Extra information for the evet.</param>
		private void MovedUpPieces(object sender, MovedPiecesEventArgs e)
		{
			QueueAnimation(new Animations.MovedUpPiecesAnimation(m_game, e.PieceIDs));
		}

		/// <summary>
		/// Handles the well removing rows.
		/// </summary>
		/// <param name="sender">The well sending the event.</param>
		/// <param name="e">Extra information for the evet.</param>
		private void RemovedRows(object sender, RemovedRowsEventArgs e)
		{
			QueueAnimation(new Animations.RemovedRowsAnimation(m_game, e.Rows, e.ReplacedPieces));
		}
	}
}
