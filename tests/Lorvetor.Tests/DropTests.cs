using System;
using System.Linq;
using Lorvetor.States;
using Microsoft.Xna.Framework;
using Xunit;

namespace Lorvetor.Tests
{
	public class DropTests
	{
		private readonly TetrisGame m_game = new TetrisGame();
		private readonly PlaceState m_place;

		public DropTests()
		{
			m_place = new PlaceState(m_game);
			m_place.AddEventHandlers();
		}

		// Takes the bag's pieces until the one of this colour is current, moves it and drops it as
		// PlaceState does on Space, then plays the animations, standing where Game1 stands.
		private void Drop(Color color, int moves)
		{
			while (m_game.Tetrimino.Color != color)
				m_game.NextBlock();
			for (int i = 0; i < Math.Abs(moves); i++)
			{
				if (moves < 0)
					m_game.Tetrimino.MoveLeft();
				else
					m_game.Tetrimino.MoveRight();
			}

			Tetrimino dropped = m_game.Tetrimino;
			AnimationState animation = null;
			EventHandler<NewStateEventArgs> push = (s, e) =>
			{
				m_place.RemoveEventHandlers();
				e.State.AddEventHandlers();
				animation = (AnimationState)e.State;
			};
			m_place.PushState += push;
			Assert.True(m_game.Well.AddPiece(dropped.Tiles, dropped.ColOffset, dropped.Color));
			m_place.PushState -= push;

			bool done = false;
			animation.Done += (s, e) => done = true;
			for (int frame = 0; frame < 1000 && !done; frame++)
				animation.Update(new GameTime());
			Assert.True(done);
			animation.RemoveEventHandlers();
			m_place.AddEventHandlers();
			Assert.NotSame(dropped, m_game.Tetrimino);
		}

		// Each piece as its colour and its tiles' rows and columns, in a fixed order.
		private string[] Layout()
		{
			return m_game.Pieces.Values
				.Select(piece => piece.Color + ":" + string.Join(" ",
					piece.Tiles.Select(tile => tile.Row + "," + tile.Col).OrderBy(t => t)))
				.OrderBy(p => p).ToArray();
		}

		[Fact]
		public void ADroppedPieceEntersTheWellAndPushesThePieceUnderItDown()
		{
			Drop(Color.Yellow, 0);
			Drop(Color.Yellow, 0);

			string yellow = Color.Yellow + ":";
			Assert.Equal(new[] { yellow + "0,4 0,5 1,4 1,5", yellow + "2,4 2,5 3,4 3,5" }, Layout());
		}

		[Fact]
		public void AFullRowLeavesThePiecesBreaksThemAndLiftsThePiecesBelow()
		{
			Drop(Color.Yellow, 4);
			Drop(Color.Yellow, 4);
			Drop(Color.Cyan, -3);
			Drop(Color.Cyan, 1);

			// Row 0 held both I pieces and the upper O's top; the O below rises a row.
			string yellow = Color.Yellow + ":";
			Assert.Equal(new[] { yellow + "0,8 0,9", yellow + "1,8 1,9 2,8 2,9" }, Layout());
		}
	}
}
