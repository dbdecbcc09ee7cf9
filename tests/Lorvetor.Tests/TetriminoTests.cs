/*
 * Checks Tetrimino rotation, the column limits on moves and rotations, rejection of unknown
 * letters, and the bag TetrisGame deals from. Columns turns filled tiles into well columns by
 * adding ColOffset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace Lorvetor.Tests
{
	public class TetriminoTests
	{
		private static int[] Columns(Tetrimino tetrimino)
		{
			SortedSet<int> columns = new SortedSet<int>();
			// The sorted set lists each column once, in ascending order, however many rows fill
			// it.
			for (int row = 0; row < tetrimino.Height; row++)
				for (int col = 0; col < tetrimino.Width; col++)
					if (tetrimino.Tiles[row, col])
						columns.Add(tetrimino.ColOffset + col);
			return columns.ToArray();
		}

		[Fact]
		public void RotationsTurnTheShape()
		{
			Tetrimino t = new Tetrimino('T');
			t.RotateLeft();
			Assert.Equal(new bool[,] { { false, true, false }, { true, true, false }, { false, true, false } }, t.Tiles);
			// Two right turns from the left-turned T mirror it, so the knob moves from column 0 to
			// column 2.
			t.RotateRight();
			t.RotateRight();
			Assert.Equal(new bool[,] { { false, true, false }, { false, true, true }, { false, true, false } }, t.Tiles);
		}

		[Fact]
		public void MovesAndRotationsKeepEveryTileWithinTheTenColumns()
		{
			Tetrimino i = new Tetrimino('I');
			i.RotateRight();
			// Ten moves is more than the distance to either wall, so each assertion shows the
			// piece stopping at the edge, and rotating flat there still keeps all four tiles
			// inside.
			for (int n = 0; n < 10; n++)
				i.MoveLeft();
			Assert.Equal(new[] { 0 }, Columns(i));
			i.RotateLeft();
			Assert.Equal(new[] { 0, 1, 2, 3 }, Columns(i));

			i.RotateRight();
			for (int n = 0; n < 10; n++)
				i.MoveRight();
			Assert.Equal(new[] { 9 }, Columns(i));
			i.RotateLeft();
			Assert.Equal(new[] { 6, 7, 8, 9 }, Columns(i));
		}

		[Fact]
		public void AnUnknownLetterIsRefused()
		{
			Assert.Throws<ArgumentException>(() => new Tetrimino('Q'));
		}

		[Fact]
		public void EachRunOfSevenFromTheBagHoldsEveryLetterOnce()
		{
			TetrisGame game = new TetrisGame();
			List<Color> colors = new List<Color> { game.Tetrimino.Color };
			// Fourteen pieces, counting the current one, make two runs of seven, and each run is
			// compared with the seven letters.
			for (int n = 1; n < 14; n++)
			{
				game.NextBlock();
				colors.Add(game.Tetrimino.Color);
			}

			Color[] letters = "IJLOSTZ".Select(letter => new Tetrimino(letter).Color).OrderBy(c => c.PackedValue).ToArray();
			Assert.Equal(letters, colors.Take(7).OrderBy(c => c.PackedValue));
			Assert.Equal(letters, colors.Skip(7).OrderBy(c => c.PackedValue));
		}
	}
}
