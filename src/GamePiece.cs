/*
 * Turns a grid of booleans into a list of tiles placed in well coordinates, and draws them all in
 * one colour. Each tile carries an edge mask from TileUtil.Edges. Move shifts every tile by whole
 * rows, and the shorter Draw overload passes the stored colour to the longer one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
    class GamePiece
    {
        private IList<Tile> m_tiles;
        private readonly Color m_color;

        public GamePiece(bool[,] tiles, int rowOffset, int colOffset, Color color)
        {
            m_tiles = new List<Tile>();
            for (int row = 0; row < tiles.GetLength(0); row++)
            {
                for (int col = 0; col < tiles.GetLength(1); col++)
                {
                    if (tiles[row, col])
                    {
                        // Only true cells become tiles. A cell at local (1, 2) with offsets (3, 4)
                        // becomes tile (4, 6), while its edge mask is taken from the local grid
                        // position.
                        m_tiles.Add(new Tile(rowOffset + row, colOffset + col,
                            TileUtil.Edges(tiles, row, col)));
                    }
                }
            }
            m_color = color;
        }

        public ICollection<Tile> Tiles
        {
            get
            {
                return m_tiles;
            }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
        }

        // Moves down the specified number of rows.
        public void Move(int rows)
        {
            for (int i = 0; i < m_tiles.Count; i++)
            {
                m_tiles[i].Row += rows;
            }
        }

        public void Draw(SpriteBatch spriteBatch, int yOffset)
        {
            Draw(spriteBatch, yOffset, m_color);
        }

        public void Draw(SpriteBatch spriteBatch, int yOffset, Color color)
        {
            foreach (Tile tile in m_tiles)
            {
                RotatedTexture2D rtx = TileUtil.RotatedTexture(tile.Edges);
                // The position adds TILE_CENTER and the same value is the origin, so rotating by
                // rtx.Angle turns the texture about the tile's centre without moving it.
                spriteBatch.Draw(rtx.Texture, Constants.GRID_OFFSET + Constants.TILE_CENTER +
                    new Vector2( Constants.TILE_SIZE * tile.Col, Constants.TILE_SIZE * (tile.Row + 5) + yOffset ),
                    null, color, rtx.Angle, Constants.TILE_CENTER, 1.0f, SpriteEffects.None, 0.0f);
            }
        }
    }
}
