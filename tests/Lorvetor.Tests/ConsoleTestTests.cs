/*
 * Captures everything ConsoleTest.Run prints and compares it with the expected event log for three
 * pieces. Line endings are normalised first, so the comparison holds on both \r\n and \n
 * platforms.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Lorvetor.Tests
{
	public class ConsoleTestTests
	{
		[Fact]
		public void RunPrintsTheEventsOfThreePiecesInASmallWell()
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				new ConsoleTest().Run();
			}
			finally
			{
				// This runs in finally, so a Run that throws still gives the real console back to
				// later tests.
				Console.SetOut(console);
			}

			string text = output.ToString().Replace("\r\n", "\n");
			// Piece ids are not fixed, so the first number printed is taken as the first piece's
			// id, and the other two are expected to be the next two numbers.
			int first = int.Parse(Regex.Match(text, @"\d+").Value);
			string expected = string.Format(
				"AddedPiece PieceID({0})\n" +
				"MovedDownPieces PieceID({0})\n" +
				"AddedPiece PieceID({1})\n" +
				"AddedPiece PieceID({2})\n" +
				"RemovedRows\n" +
				"    Rows 0\n" +
				"    Replaced Pieces\n" +
				"PieceID({1}) withPieceID({2}) with\n" +
				"MovedUpPieces PieceID({0})\n",
				first, first + 1, first + 2);
			Assert.Equal(expected, text);
		}
	}
}
