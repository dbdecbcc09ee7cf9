/*
 * Exercises Well<string> through its events. Pieces enter at the top and push down the pieces
 * under them, and full rows are removed, with broken pieces split into new ids. Drops that would
 * push a piece off the bottom fail, and bad offsets or ids throw. Drop returns the id that
 * AddedPiece reports and detaches its handler before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvetor.Model;
using Lorvetor.Model.Collections;
using Lorvetor.Model.EventArgs;
using Xunit;

namespace Lorvetor.Tests
{
	public class WellTests
	{
		private static readonly bool[,] One = { { true } };

		private static PieceID Drop(Well<string> well, bool[,] tiles, int colOffset, string data)
		{
			PieceID id = new PieceID();
			EventHandler<AddedPieceEventArgs> added = (s, e) => id = e.Piece.ID;
			well.AddedPiece += added;
			Assert.True(well.AddPiece(tiles, colOffset, data));
			well.AddedPiece -= added;
			return id;
		}

		private static PieceID[] Sorted(IEnumerable<PieceID> ids)
		{
			// Both sides of each comparison are sorted this way, so collections of ids match
			// whatever order the events list them in.
			return ids.OrderBy(id => id.GetHashCode()).ToArray();
		}

		[Fact]
		public void APieceEntersAtTheTopAndPushesThePiecesUnderItDown()
		{
			Well<string> well = new Well<string>(4, 3);
			PieceID a = Drop(well, One, 0, "a");
			List<PieceID[]> movedDown = new List<PieceID[]>();
			well.MovedDownPieces += (s, e) => movedDown.Add(Sorted(e.PieceIDs));
			PieceID b = Drop(well, new bool[,] { { true, true } }, 0, "b");
			Assert.Equal(new[] { a }, movedDown.Single());

			movedDown.Clear();
			Piece added = null;
			well.AddedPiece += (s, e) => added = e.Piece;
			Assert.True(well.AddPiece(new bool[,] { { true }, { true } }, 1, "c"));

			// Each row pushes what is under it at the top: b, and a under b, go down twice.
			Assert.Equal(new[] { new[] { a, b }, new[] { a, b } }, movedDown);
			Assert.Equal(new bool[,] { { true }, { true } }, added.Tiles);
			Assert.Equal(0, added.RowOffset);
			Assert.Equal(1, added.ColOffset);
			Assert.Equal("c", well.GetClientData(added.ID));
		}

		[Fact]
		public void AFullRowIsRemovedSplittingBrokenPiecesAndThePiecesBelowMoveUp()
		{
			// This well is three columns wide: v's column 0 plus w's columns 1 and 2 fill a row.
			Well<string> well = new Well<string>(4, 3);
			PieceID w = Drop(well, new bool[,] { { true, true } }, 1, "w");
			PieceID p = Drop(well, One, 1, "p");
			RemovedRowsEventArgs removed = null;
			List<PieceID[]> movedUp = new List<PieceID[]>();
			well.RemovedRows += (s, e) => removed = e;
			well.MovedUpPieces += (s, e) => movedUp.Add(Sorted(e.PieceIDs));

			// v fills column 0 from row 0 to 2, so row 1 is full of v and w.
			PieceID v = Drop(well, new bool[,] { { true }, { true }, { true } }, 0, "v");

			Assert.Equal(new[] { 1 }, removed.Rows);
			Assert.Equal(new[] { w, v }, Sorted(removed.ReplacedPieces.Keys));
			// w lay wholly in row 1, so it is replaced by no pieces.
			Assert.Empty(removed.ReplacedPieces[w]);
			// v's tiles above and below the removed row become two one-tile pieces with new ids.
			// Both keep "v" as client data, and v's own id is dropped.
			Piece[] parts = removed.ReplacedPieces[v].OrderBy(piece => piece.RowOffset).ToArray();
			Assert.Equal(new[] { 0, 2 }, parts.Select(piece => piece.RowOffset));
			Assert.All(parts, piece => Assert.Equal(new bool[,] { { true } }, piece.Tiles));
			Assert.All(parts, piece => Assert.NotEqual(v, piece.ID));
			Assert.All(parts, piece => Assert.Equal("v", well.GetClientData(piece.ID)));
			Assert.Throws<KeyNotFoundException>(() => well.GetClientData(v));
			// Only the lower part of v lies below row 1, so only it moves up. p sits above the row
			// and keeps its data.
			Assert.Equal(new[] { parts[1].ID }, movedUp.Single());
			Assert.Equal("p", well.GetClientData(p));
		}

		[Fact]
		public void ADropThatWouldPushAPieceOffTheBottomFailsAndChangesNothing()
		{
			Well<string> well = new Well<string>(2, 2);
			Drop(well, One, 0, "a");
			Drop(well, One, 0, "b");
			int events = 0;
			well.AddedPiece += (s, e) => events++;
			well.MovedDownPieces += (s, e) => events++;
			well.RemovedRows += (s, e) => events++;

			// c covers column 0, where b would push a below the two rows, so AddPiece returns
			// false and raises none of the three events.
			Assert.False(well.AddPiece(new bool[,] { { true, true } }, 0, "c"));
			Assert.Equal(0, events);

			// b still fills the top of column 0, so one tile in column 1 completes row 0.
			IList<int> rows = null;
			well.RemovedRows += (s, e) => rows = e.Rows;
			Assert.True(well.AddPiece(One, 1, "d"));
			Assert.Equal(new[] { 0 }, rows);
		}

		[Fact]
		public void APiecePastTheRightEdgeOrAnUnknownIdIsRefused()
		{
			Well<string> well = new Well<string>(3, 3);
			// Two columns starting at offset 2 would reach column 3 of a three-column well.
			Assert.Throws<ArgumentException>(() => well.AddPiece(new bool[,] { { true, true } }, 2, "x"));
			Assert.Throws<KeyNotFoundException>(() => well.GetClientData(PieceID.Next));
		}

		[Fact]
		public void SetReportsARepeatedAddAndRefusesToChooseWhenEmpty()
		{
			// Add reports whether the value was new, and Choose throws on an empty set.
			Set<int> set = new Set<int>();
			Assert.Throws<InvalidOperationException>(() => set.Choose());
			Assert.True(set.Add(1));
			Assert.False(set.Add(1));
			Assert.Equal(1, set.Choose());
			Assert.Equal(new[] { 1 }, set.ToArray());
		}
	}
}
