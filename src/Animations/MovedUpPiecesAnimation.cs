/*
 * Shifts a set of pieces by one tile height over several steps, drawing them offset while other
 * pieces stay put, then commits the shift on the pieces themselves and raises Done.
 */
using System;
using Lorvetor.Model;
using Lorvetor.Model.Collections;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.Animations
{
	internal class MovedUpPiecesAnimation : Animation
	{
		public event EventHandler Done;

		private TetrisGame m_game;
		private ISet<PieceID> m_pieceIDs;
		private int m_offset;

		public MovedUpPiecesAnimation(TetrisGame game, ISet<PieceID> pieceIDs)
		{
			m_game = game;
			m_pieceIDs = pieceIDs;
			m_offset = 0;
		}

		public void Step()
		{
			// The offset falls by one pixel per step, so 18 steps reach -18 and the next step
			// calls Move(-1) on each piece.
			if (m_offset == -Constants.TILE_SIZE)
			{
				foreach (var id in m_pieceIDs)
				{
					m_game.Pieces[id].Move(-1);
				}

				if (Done != null)
					Done(this, null);
			}
			else
			{
				m_offset--;
			}
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			foreach (var id in m_game.Pieces.Keys)
			{
				if (m_pieceIDs.Contains(id))
					m_game.Pieces[id].Draw(spriteBatch, m_offset);
				else
					m_game.Pieces[id].Draw(spriteBatch, 0);
			}
		}
	}
}
