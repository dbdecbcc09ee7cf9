using System;

using Lorvetor.Model;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.Animations
{
	/// <summary>
	/// An animation for when a piece is added to the well.
	/// </summary>
	class AddedPieceAnimation : Animation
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
		/// The piece added to the well.
		/// </summary>
		private Piece m_piece;

		/// <summary>
		/// The current frame in the animation.
		/// </summary>
		private int m_frames;

		/// <summary>
		/// The color of the piece.
		/// </summary>
		private readonly Color m_color;

		/// <summary>
		/// Initializes a new <see cref="AddedPieceAnimation"/> instance.
		/// </summary>
		/// <param name="game">The current game.</param>
		/// <param name="piece">The added piece.</param>
		public AddedPieceAnimation(TetrisGame game, Piece piece)
		{
			m_game = game;
			m_piece = piece;
			m_frames = 0;
			m_color = m_game.Well.GetClientData(m_piece.ID);
		}

		/// <summary>
		/// Steps forward one frame in the animation. After ten frames, triggers the Done event.
		/// </summary>
		public void Step()
		{
			if (m_frames == 0)
			{
				m_game.Pieces[m_piece.ID] = new GamePiece(m_piece.Tiles, m_piece.RowOffset, m_piece.ColOffset, m_color);
			}

			if (m_frames == 10)
			{
				m_game.NextBlock();

				if (Done != null)
				{
					Done(this, null);
				}
			}
			else
			{
				m_frames += 1;
			}
		}

		/// <summary>
		/// Draws the animation.
		/// </summary>
		/// <param name="spriteBatch">The sprite batch to draw with.</param>
		public void Draw(SpriteBatch spriteBatch)
		{
			foreach (PieceID id in m_game.Pieces.Keys)
			{
				if (id == m_piece.ID)
				{
					m_game.Pieces[id].Draw(spriteBatch, 0, Color.White);
				}
				else
				{
					m_game.Pieces[id].Draw(spriteBatch, 0);
				}
			}
		}
	}
}
