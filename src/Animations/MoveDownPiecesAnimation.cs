using System;

using Lorvetor.Model;
using Lorvetor.Model.Collections;

using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.Animations
{
	/// <summary>
	/// An animation for moving down pieces.
	/// </summary>
	class MoveDownPiecesAnimation : Animation
	{
		/// <summary>
		/// Called when the animation is done.
		/// </summary>
		public event EventHandler Done;

		/// <summary>
		/// The current game.
		/// </summary>
		private TetrisGame m_game;

		/// <summary>
		/// The IDs of the moved pieces.
		/// </summary>
		private ISet<PieceID> m_pieceIDs;

		/// <summary>
		/// The current pixel offset in the animation.
		/// </summary>
		private int m_offset;

		/// <summary>
		/// Initializes a new <see cref="MoveDownPiecesAnimation"/> instance.
		/// </summary>
		/// <param name="game">The current game.</param>
		/// <param name="pieceIDs">The moves down pieces.</param>
		public MoveDownPiecesAnimation(TetrisGame game, ISet<PieceID> pieceIDs)
		{
			m_game = game;
			m_pieceIDs = pieceIDs;
			m_offset = 0;
		}

		/// <summary>
		/// Steps forward one pixel in the animation. After 18 frames, triggers the Done event.
		/// </summary>
		public void Step()
		{
			if (m_offset == Constants.TILE_SIZE)
			{
				foreach (PieceID id in m_pieceIDs)
				{
					m_game.Pieces[id].Move(1);
				}

				if (Done != null)
				{
					Done(this, null);
				}
			}
			else
			{
				m_offset += 1;
			}
		}

		/// <summary>
		/// Draws the current frame in the animation.
		/// </summary>
		/// <param name="spriteBatch">The sprite batch to use.</param>
		public void Draw(SpriteBatch spriteBatch)
		{
			m_game.Tetrimino.Draw(spriteBatch);

			foreach (PieceID id in m_game.Pieces.Keys)
			{
				if (m_pieceIDs.Contains(id))
				{
					m_game.Pieces[id].Draw(spriteBatch, m_offset);
				}
				else
				{
					m_game.Pieces[id].Draw(spriteBatch, 0);
				}
			}
		}
	}
}
