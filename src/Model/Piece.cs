namespace Lorvetor.Model
{
	/// <summary>
	/// A collection of tiles on the well grid.
	/// </summary>
	class Piece
	{
		/// <summary>
		/// The tiles in the piece.
		/// </summary>
		private readonly bool[,] m_tiles;

		/// <summary>
		/// The number of rows the piece is offset from the top of the well.
		/// </summary>
		private readonly int m_rowOffset;

		/// <summary>
		/// The number of columns the piece is offset from the left edge of the well.
		/// </summary>
		private readonly int m_colOffset;

		/// <summary>
		/// The ID of the piece.
		/// </summary>
		private readonly PieceID m_id;

		/// <summary>
		/// Constructs a new <see cref="Piece"/> instance.
		/// </summary>
		/// <param name="tiles">The tiles in the piece.</param>
		/// <param name="rowOffset">The number of rows the piece is offset from the top of the well.</param>
		/// <param name="colOffset">The number of columns the piece is offset from the left edge of the well.</param>
		/// <param name="id">The ID of the piece.</param>
		public Piece(bool[,] tiles, int rowOffset, int colOffset, PieceID id)
		{
			m_tiles = tiles;
			m_rowOffset = rowOffset;
			m_colOffset = colOffset;
			m_id = id;
		}

		/// <summary>
		/// Gets the tiles in the piece.
		/// </summary>
		public bool[,] Tiles
		{
			get { return m_tiles; }
		}

		/// <summary>
		/// Gets the number of rows the piece is offset from the top of the well.
		/// </summary>
		public int RowOffset
		{
			get { return m_rowOffset; }
		}

		/// <summary>
		/// Gets the number of columns the piece is offset from the left edge of the well.
		/// </summary>
		public int ColOffset
		{
			get { return m_colOffset; }
		}

		/// <summary>
		/// Gets the ID of the piece.
		/// </summary>
		public PieceID ID
		{
			get { return m_id; }
		}
	}
}
