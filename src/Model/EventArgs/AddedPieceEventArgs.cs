using System;

namespace Lorvetor.Model.EventArgs
{
	/// <summary>
	/// Event arguments for the AddedPiece event.
	/// </summary>
	class AddedPieceEventArgs : System.EventArgs
	{
		/// <summary>
		/// The piece added to the well.
		/// </summary>
		private readonly Piece m_piece;

		/// <summary>
		/// Constructs a new <see cref="AddedPieceEventArgs"/> instance.
		/// </summary>
		/// <param name="piece">The piece added to the well.</param>
		public AddedPieceEventArgs(Piece piece)
		{
			m_piece = piece;
		}

		/// <summary>
		/// Gets the piece added to the well.
		/// </summary>
		public Piece Piece
		{
			get { return m_piece; }
		}
	}
}
