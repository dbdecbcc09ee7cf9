/*
 * Drives a small Well with no graphics. The constructor subscribes four handlers, and each one
 * writes a well event and the piece IDs it carries to the console. Run then adds three pieces, so
 * the events they raise can be read as text.
 */
using System;

using Lorvetor.Model;
using Lorvetor.Model.EventArgs;

namespace Lorvetor
{
	/// <summary>
	/// A class that performs console tests.
	/// </summary>
	class ConsoleTest
	{
		/// <summary>
		/// The well under test; its client data type is object, and Run passes null for it.
		/// </summary>
		private Well<System.Object> m_well;

		/// <summary>
		/// Constructs a new <see cref="ConsoleTest"/> instance.
		/// </summary>
		public ConsoleTest()
		{
			m_well = new Well<System.Object>(3, 3);
			m_well.AddedPiece += AddedPiece;
			m_well.MovedDownPieces += MovedDownPieces;
			m_well.MovedUpPieces += MovedUpPieces;
			m_well.RemovedRows += RemovedRows;
		}

		private void AddedPiece(object sender, AddedPieceEventArgs e)
		{
			Console.WriteLine("AddedPiece " + e.Piece.ID);
		}

		private void MovedDownPieces(object sender, MovedPiecesEventArgs e)
		{
			Console.Write("MovedDownPieces");
			foreach (PieceID id in e.PieceIDs) Console.Write(" " + id);
			Console.WriteLine();
		}

		private void MovedUpPieces(object sender, MovedPiecesEventArgs e)
		{
			Console.Write("MovedUpPieces");
			foreach (PieceID id in e.PieceIDs) Console.Write(" " + id);
			Console.WriteLine();
		}

		private void RemovedRows(object sender, RemovedRowsEventArgs e)
		{
			Console.WriteLine("RemovedRows");
			Console.Write("    Rows");
			foreach (int row in e.Rows) Console.Write(" " + row);
			Console.WriteLine();
			Console.WriteLine("    Replaced Pieces");
			// All replaced entries print on one line, and the single WriteLine after the loop ends
			// that line.
			foreach (PieceID id in e.ReplacedPieces.Keys)
			{
				Console.Write(id + " with");
				foreach (Piece piece in e.ReplacedPieces[id]) Console.Write(" " + piece.ID);
			}
			Console.WriteLine();
		}

		/// <summary>
		/// Runs the console test.
		/// </summary>
		public void Run()
		{
			// Tile arrays are indexed [row, col], so {{true, true}} is one row of two tiles.
			m_well.AddPiece(new bool[,] {{true}}, 0, null);
			m_well.AddPiece(new bool[,] {{true, true}}, 0, null);
			m_well.AddPiece(new bool[,] {{true}}, 2, null);
		}
	}
}
