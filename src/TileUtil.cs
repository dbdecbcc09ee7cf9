using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
	/// <summary>
	/// Collection of static utility methods for working with tiles.
	/// </summary>
	static class TileUtil
	{
		/// <summary>
		/// The rotated versions of the tile textures.
		/// </summary>
		private static RotatedTexture2D[] _rotatedTextures = new RotatedTexture2D[16];

		/// <summary>
		/// Computes the rotated versions of the tile textures.
		/// </summary>
		/// <param name="t0000">The empty tile texture.</param>
		/// <param name="t0001">The edge tile texture.</param>
		/// <param name="t0011">The corner tile texture.</param>
		/// <param name="t0101">The gap tile texture.</param>
		/// <param name="t0111">The ledge tile texture.</param>
		/// <param name="t1111">The full tile texture.</param>
		public static void SetupRotatedTextures(Texture2D t0000, Texture2D t0001, Texture2D t0011, Texture2D t0101, Texture2D t0111, Texture2D t1111)
		{
			_rotatedTextures[0 ] = new RotatedTexture2D(t0000, 0);
			_rotatedTextures[1 ] = new RotatedTexture2D(t0001, 0);
			_rotatedTextures[2 ] = new RotatedTexture2D(t0001, -MathHelper.PiOver2);
			_rotatedTextures[3 ] = new RotatedTexture2D(t0011, 0);
			_rotatedTextures[4 ] = new RotatedTexture2D(t0001, MathHelper.Pi);
			_rotatedTextures[5 ] = new RotatedTexture2D(t0101, 0);
			_rotatedTextures[6 ] = new RotatedTexture2D(t0011, -MathHelper.PiOver2);
			_rotatedTextures[7 ] = new RotatedTexture2D(t0111, 0);
			_rotatedTextures[8 ] = new RotatedTexture2D(t0001, MathHelper.PiOver2);
			_rotatedTextures[9 ] = new RotatedTexture2D(t0011, MathHelper.PiOver2);
			_rotatedTextures[10] = new RotatedTexture2D(t0101, MathHelper.PiOver2);
			_rotatedTextures[11] = new RotatedTexture2D(t0111, MathHelper.PiOver2);
			_rotatedTextures[12] = new RotatedTexture2D(t0011, MathHelper.Pi);
			_rotatedTextures[13] = new RotatedTexture2D(t0111, MathHelper.Pi);
			_rotatedTextures[14] = new RotatedTexture2D(t0111, -MathHelper.PiOver2);
			_rotatedTextures[15] = new RotatedTexture2D(t1111, 0);
		}

		/// <summary>
		/// Determines the edges of a tile in a piece.
		/// </summary>
		/// <param name="tiles">The tiles.</param>
		/// <param name="row">The row of the tile.</param>
		/// <param name="col">The column of the tile.</param>
		/// <returns>A four-bit number with each bit indicating whether an edge is clear in the binary sense.</returns>
		public static int Edges(bool[,] tiles, int row, int col)
		{
			int edges = 0;
			if (row == 0 || !tiles[row - 1, col]) edges |= 8;
			if (col == tiles.GetUpperBound(1) || !tiles[row, col + 1]) edges |= 4;
			if (row == tiles.GetUpperBound(0) || !tiles[row + 1, col]) edges |= 2;
			if (col == 0 || !tiles[row, col - 1]) edges |= 1;
			return edges;
		}

		/// <summary>
		/// Converts the edges of a tile to a texture object.
		/// </summary>
		/// <param name="edges">The edges of the tile.</param>
		/// <returns>The rotated texture object.</returns>
		public static RotatedTexture2D RotatedTexture(int edges)
		{
			return _rotatedTextures[edges];
		}
	}
}
