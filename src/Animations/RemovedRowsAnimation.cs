using System;
using System.Collections.Generic;

using Lorvetor.Model;

using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.Animations
{
	/// <summary>
	/// An animation for removing rows.
	/// </summary>
	class RemovedRowsAnimation : Animation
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
		/// The removed row indexes.
		/// </summary>
		private IList<int> m_rows;

		/// <summary>
		/// The replaced pieces.
		/// </summary>
		private IDictionary<PieceID, ICollection<Piece>> m_replacedPieces;

		/// <summary>
		/// The current column index.
		/// </summary>
		private int m_col;

		/// <summary>
		/// Initializes a new <see cref="RemovedRowsAnimation"/> instance.
		/// </summary>
		/// <param name="game">The current game.</param>
		/// <param name="rows">The removed row indexes.</param>
		/// <param name="replacedPieces">The replaced pieces.</param>
		public RemovedRowsAnimation(TetrisGame game, IList<int> rows, IDictionary<PieceID, ICollection<Piece>> replacedPieces)
		{
			m_game = game;
			m_rows = rows;
			m_replacedPieces = replacedPieces;
			m_col = 0;
		}

		/// <summary>
		/// Removes a tile from a row if it contains a tile in the current column.
		/// </summary>
		/// <param name="row">The row to possibly remove a tile from.</param>
		private void RemoveTileFromRow(int row)
		{
			foreach (GamePiece piece in m_game.Pieces.Values)
			{
				foreach (Tile tile in piece.Tiles)
				{
					if (tile.Row == row && tile.Col == m_col)
					{
						piece.Tiles.Remove(tile);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Steps forward one frame in the animation. An entire column of tiles is removed per frame.
		/// </summary>
		public void Step()
		{
			if (m_col == Constants.WELL_WIDTH)
			{
				foreach (PieceID id in m_replacedPieces.Keys)
				{
					m_game.Pieces.Remove(id);

					foreach (Piece piece in m_replacedPieces[id])
					{
						m_game.Pieces[piece.ID] = new GamePiece(piece.Tiles, piece.RowOffset, piece.ColOffset, m_game.Well.GetClientData(piece.ID));
					}
				}

				if (Done != null)
				{
					Done(this, null);
				}
			}
			else
			{
				foreach (int row in m_rows)
				{
					RemoveTileFromRow(row);
				}
				m_col += 1;
			}
		}

		/// <summary>
		/// Draws the current frame in the animation.
		/// </summary>
		/// <param name="spriteBatch">The sprite batch to use.</param>
		public void Draw(SpriteBatch spriteBatch)
		{
			foreach (PieceID id in m_game.Pieces.Keys)
			{
				m_game.Pieces[id].Draw(spriteBatch, 0);
			}
		}
	}
}
