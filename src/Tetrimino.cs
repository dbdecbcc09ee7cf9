/*
 * Holds the piece under player control: a tile grid and a color picked by one letter of Names,
 * plus a column offset into the well. Rotations rebuild the grid and then clamp the offset so
 * every filled tile stays within Constants.WELL_WIDTH columns. Moves shift the offset by one only
 * when no filled tile would leave the well. Draw places each filled tile at its grid cell and
 * picks texture and angle from TileUtil by which neighbours are empty. No row position is stored,
 * so tiles are drawn from row zero of the grid.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{

	class Tetrimino
	{

		/// <summary>
		/// Indexed [row, col]. Empty rows and columns count toward Width and Height but never
		/// toward the bounds checks.
		/// </summary>
		private bool[,] m_tiles;
		private readonly Color m_color;
		private int m_colOffset;

		public Tetrimino(char name)
		{
			switch (name)
			{
				case 'I':
					m_tiles = new bool[,]
					{
						{true, true, true, true},
						{false, false, false, false}
					};
					m_color = Color.Cyan;
					break;

				case 'J':
					m_tiles = new bool[,]
					{
						{true, false, false},
						{true, true, true},
						{false, false, false}
					};
					m_color = Color.Blue;
					break;

				case 'L':
					m_tiles = new bool[,]
					{
						{false, false, true},
						{true, true, true},
						{false, false, false}
					};
					m_color = Color.Orange;
					break;

				case 'O':
					m_tiles = new bool[,]
					{
						{true, true},
						{true, true}
					};
					m_color = Color.Yellow;
					break;

				case 'S':
					m_tiles = new bool[,]
					{
						{false, true, true},
						{true, true, false},
						{false, false, false}
					};
					m_color = Color.Green;
					break;

				case 'T':
					m_tiles = new bool[,]
					{
						{false, true, false},
						{true, true, true},
						{false, false, false}
					};
					m_color = Color.Purple;
					break;

				case 'Z':
					m_tiles = new bool[,]
					{
						{true, true, false},
						{false, true, true},
						{false, false, false}
					};
					m_color = Color.Red;
					break;

				default:
					throw new ArgumentException();
			}
			// Centers the piece: width 4 gives 5 - 2 = 3, width 3 gives 5 - ceil(1.5) = 3, and
			// width 2 gives 5 - 1 = 4.
			m_colOffset = 5 - (int) Math.Ceiling(m_tiles.GetLength(1) / 2f);
		}

		static public string Names
		{
			get { return "IJLOSTZ"; }
		}

		public bool[,] Tiles
		{
			get { return m_tiles; }
		}
		public Color Color
		{
			get { return m_color; }
		}
		public int Height
		{
			get { return m_tiles.GetLength(0); }
		}
		public int Width
		{
			get { return m_tiles.GetLength(1); }
		}
		public int ColOffset
		{
			get { return m_colOffset; }
		}

		public void RotateLeft()
		{
			bool[,] newTiles = new bool[Width, Height];
			for (int row = 0; row < Height; row++)
			{
				for (int col = 0; col < Width; col++)
				{
					// A tile at (row, col) goes to (Width - col - 1, row). For the 2x4 I, (0,0)
					// lands at (3,0), so the top row becomes the left column.
					newTiles[Width - col - 1, row] = m_tiles[row, col];
				}
			}
			m_tiles = newTiles;
			Validate();
		}

		public void RotateRight()
		{
			bool[,] newTiles = new bool[Width, Height];
			for (int row = 0; row < Height; row++)
			{
				for (int col = 0; col < Width; col++)
				{
					// A tile at (row, col) goes to (col, Height - row - 1). For the 2x4 I, (0,0)
					// lands at (0,1), so the top row becomes the right column.
					newTiles[col, Height - row - 1] = m_tiles[row, col];
				}
			}
			m_tiles = newTiles;
			Validate();
		}

		private void Validate()
		{
			for (int row = 0; row < Height; row++)
			{
				for (int col = 0; col < Width; col++)
				{
					// Only filled tiles are checked, so the offset may go negative when the left
					// columns are empty. The loops step one column at a time until the tile is
					// inside.
					if (m_tiles[row, col])
					{
						while (m_colOffset + col < 0) m_colOffset += 1;
						while (m_colOffset + col >= Constants.WELL_WIDTH) m_colOffset -= 1;
					}
				}
			}
		}

		public void MoveLeft()
		{
			for (int row = 0; row < Height; row++)
			{
				for (int col = 0; col < Width; col++)
				{
					// Any filled tile already in column 0 cancels the whole move.
					if (m_tiles[row, col] && m_colOffset + col - 1 < 0)
					{
						return;
					}
				}
			}
			m_colOffset -= 1;
		}

		public void MoveRight()
		{
			for (int row = 0; row < Height; row++)
			{
				for (int col = 0; col < Width; col++)
				{
					if (m_tiles[row, col] && m_colOffset + col + 1 >= Constants.WELL_WIDTH)
					{
						return;
					}
				}
			}
			m_colOffset += 1;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			for (int row = 0; row < m_tiles.GetLength(0); row++)
			{
				for (int col = 0; col < m_tiles.GetLength(1); col++)
				{
					if (m_tiles[row, col])
					{
						// Edges sees only this piece's grid, so tiles that touch pieces in the
						// well still get their outer edges.
						int edges = TileUtil.Edges(m_tiles, row, col);
						RotatedTexture2D rotatedTexture = TileUtil.RotatedTexture(edges);
						// TILE_CENTER is added to the position and also used as the origin, so the
						// tile rotates about its center while its top-left stays at the cell
						// corner.
						spriteBatch.Draw(rotatedTexture.Texture, Constants.GRID_OFFSET + Constants.TILE_CENTER + new Vector2(Constants.TILE_SIZE * (m_colOffset + col), Constants.TILE_SIZE * row), null, m_color, rotatedTexture.Angle, Constants.TILE_CENTER, 1, SpriteEffects.None, 0);
					}
				}
			}
		}

	}

}
