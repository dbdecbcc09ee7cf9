using System;

using Lorvetor.Model.Collections;

namespace Lorvetor.Model.EventArgs
{
	/// <summary>
	/// Event arguments for the MovedPieces event.
	/// </summary>
	class MovedPiecesEventArgs : System.EventArgs
	{
		/// <summary>
		/// The IDs of the moved pieces.
		/// </summary>
		private readonly ISet<PieceID> m_pieceIDs;

		/// <summary>
		/// Constructs a new <see cref="MovedPiecesEventArgs"/> instance.
		/// </summary>
		/// <param name="pieceIDs">The set of moved piece IDs.</param>
		public MovedPiecesEventArgs(ISet<PieceID> pieceIDs)
		{
			m_pieceIDs = pieceIDs;
		}

		/// <summary>
		/// Gets the IDs of the moved pieces.
		/// </summary>
		public ISet<PieceID> PieceIDs
		{
			get { return m_pieceIDs; }
		}
	}
}
