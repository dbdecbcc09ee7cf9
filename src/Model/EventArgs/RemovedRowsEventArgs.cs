using System;
using System.Collections.Generic;

namespace Lorvetor.Model.EventArgs
{
    class RemovedRowsEventArgs : System.EventArgs
    {
        private readonly IList<int> m_rows;
        private readonly IDictionary<PieceID, ICollection<Piece>> m_replacedPieces;

        public RemovedRowsEventArgs(IList<int> rows,
            IDictionary<PieceID, ICollection<Piece>> replacedPieces)
        {
            m_rows = rows;
            m_replacedPieces = replacedPieces;
        }

        // List of rows that were removed
        public IList<int> Rows
        {
            get
            {
                return m_rows;
            }
        }

        // Replaced pieces (i.e., pieces that were decomposed to account for the removed rows)
        public IDictionary<PieceID, ICollection<Piece>> ReplacedPieces
        {
            get
            {
                return m_replacedPieces;
            }
        }
    }
}
