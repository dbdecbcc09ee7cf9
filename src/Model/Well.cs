using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lorvetor.Model.EventArgs;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor.Model
{
    using Lorvetor.Model.Collections;

    // This class represents the grid of tiles in the game.
    class Well<T>
    {
        // Event that is fired when one or more pieces are moved down one space
        public event EventHandler<MovedPiecesEventArgs> MovedDownPieces;

        // Event that is fired when a new piece is added
        public event EventHandler<AddedPieceEventArgs> AddedPiece;

        // Fired removal of full rows
        public event EventHandler<RemovedRowsEventArgs> RemovedRows;

        // Event that is fired when one or more pieces are moved up one space
        public event EventHandler<MovedPiecesEventArgs> MovedUpPieces;

        // 2D array of pieces, where each entry in the array represents the PieceID.
        // An invalid PieceID means there is no tile there.
        private PieceID[,] m_tiles;

        // Mapping from PieceID to client data
        private IDictionary<PieceID, T> m_clientData;

        public Well(int rows, int cols)
        {
            m_tiles = new PieceID[rows, cols];
            m_clientData = new Dictionary<PieceID, T>();
        }

        // Gets the client data for the specified piece (which was originally passed
        // in when the piece was added). Throws a KeyNotFoundException when the
        // pieceID is not associated with client data.
        public T GetClientData(PieceID pieceID)
        {
            if (m_clientData.ContainsKey(pieceID))
            {
                return m_clientData[pieceID];
            }
            throw new KeyNotFoundException();
        }

        // Gets the number of rows in the well.
        public int Rows
        {
            get
            {
                return m_tiles.GetLength(0);
            }
        }

        // Gets the number of columns in the well.
        public int Cols
        {
            get
            {
                return m_tiles.GetLength(1);
            }
        }

        // Changes a column array of booleans from "pieceTiles" to a row array
        // of booleans that represents the row in the well where "pieceTiles" is
        // to be placed. "colOffset" is the column in the well that corresponds
        // to the left-most column in "pieceTiles". The resulting row array will
        // still be smaller than the width of the well. Eg., if the column array of booleans
        // is the first column in: 
        //
        //   true    false
        //   false   true
        //
        // and "row" is 1, and "colOffset" is 1, the resulting array is:
        //
        //   X false true
        private bool[] PadPieceRow(bool[,] pieceTiles, int colOffset, int row)
        {
            bool[] result = new bool[Cols];
            for (int col = 0; col < pieceTiles.GetLength(1); col++)
            {
                if (pieceTiles[row, col])
                {
                    if (colOffset + col >= Cols)
                    {
                        throw new System.ArgumentException();
                    }
                    result[colOffset + col] = true;
                }
            }
            return result;
        }

        // Extracts the piece with ID "pieceID" into a newly constructed Piece.
        // Returns null if the well does not contain the specified piece.
        private Piece IsolatePiece(PieceID pieceID)
        {
            int minRow = Rows;
            int maxRow = 0;
            int minCol = Cols;
            int maxCol = 0;
            bool hasPieceMembers = false;

            for (int row = 0; row < Rows; row++)
            {
                for (int col = 0; col < Cols; col++)
                {
                    if (m_tiles[row, col] == pieceID)
                    {
                        hasPieceMembers = true;
                        if (row < minRow)
                        {
                            minRow = row;
                        }
                        if (row > maxRow)
                        {
                            maxRow = row;
                        }
                        if (col < minCol)
                        {
                            minCol = col;
                        }
                        if (col > maxCol)
                        {
                            maxCol = col;
                        }
                    }
                }
            }
            if (!hasPieceMembers)
            {
                return null;
            }
            bool[,] tiles = new bool[maxRow - minRow + 1, maxCol - minCol + 1];
            for (int row = minRow; row <= maxRow; row++)
            {
                for (int col = minCol; col <= maxCol; col++)
                {
                    if (m_tiles[row, col] == pieceID)
                    {
                        tiles[row - minRow, col - minCol] = true;
                    }
                }
            }

            return new Piece(tiles, minRow, minCol, pieceID);
        }

        // Extracts the connected tiles of the piece at "row" and "col" into a newly
        // constructed Piece. Returns null if there is no tile at that position.
        private Piece IsolatePieceFrom(int row, int col)
        {
            PieceID pieceID = m_tiles[row, col];
            if (!pieceID.IsValid)
            {
                return null;
            }
            Size[] neighbors = new Size[] { new Size(-1, 0), new Size(1, 0), new Size(0, -1), new Size(0, 1) };

            int minRow = row;
            int maxRow = row;
            int minCol = col;
            int maxCol = col;
            
            // Discovered set
            ISet<Point> discovered = new Set<Point>();
            discovered.Add(new Point(col, row));

            // Frontier set
            ISet<Point> frontier = new Set<Point>();
            frontier.Add(new Point(col, row));

            // Explored set
            ISet<Point> explored = new Set<Point>();
            do
            {
                Point pt = frontier.Choose();
                foreach (Size neighbor in neighbors)
                {
                    Point test = pt + neighbor;
                    if (test.X >= 0 && test.X < Cols && test.Y >= 0 && test.Y < Rows &&
                        m_tiles[test.Y, test.X] == pieceID && !explored.Contains(test))
                    {
                        frontier.Add(test);
                        discovered.Add(test);

                        if (test.Y < minRow)
                        {
                            minRow = test.Y;
                        }
                        if (test.Y > maxRow)
                        {
                            maxRow = test.Y;
                        }
                        if ( test.X < minCol )
                        {
                            minCol = test.X;
                        }
                        if ( test.X > maxCol )
                        {
                            maxCol = test.X;
                        }
                    }
                }
                explored.Add(pt);
                frontier.Remove(pt);
            } while (!frontier.IsEmpty);

            bool[,] tiles = new bool[maxRow - minRow + 1, maxCol - minCol + 1];
            foreach (Point test in discovered)
            {
                tiles[test.Y - minRow, test.X - minCol] = true;
            }

            return new Piece(tiles, minRow, minCol, pieceID);
        }

        // Creates a new piece in the well that is just like "piece", but that uses
        // a new PieceID. Also duplicates the client data used by this new PieceID.
        private Piece RenumberPiece(Piece piece)
        {
            PieceID newID = PieceID.Next;
            for (int row = 0; row < piece.Tiles.GetLength(0); row++)
            {
                for (int col = 0; col < piece.Tiles.GetLength(1); col++)
                {
                    if (piece.Tiles[row, col])
                    {
                        m_tiles[piece.RowOffset + row, piece.ColOffset + col] = newID;
                    }
                }
            }
            m_clientData[newID] = m_clientData[piece.ID];
            return new Piece(piece.Tiles, piece.RowOffset, piece.ColOffset, newID);
        }

        // Adds the piece specified by "pieceTiles" with the upper-left corner of
        // the piece in the row 0 specified by "colOffset". Also sets the client data
        // of this piece to "clientData". Returns false if adding the piece causes
        // any of the pieces to go off the bottom of the well, true if the piece
        // is successfully added. If no row of the piece could be added, the
        // well is not modified and no client data is set or events are fired.
        //
        // Throws an ArgumentException if the piece is too wide or too close
        // to the right edge of the well to fit in the well starting at the
        // specified column.
        public bool AddPiece(bool[,] pieceTiles, int colOffset, T clientData)
        {
            PieceID pieceID = PieceID.Next;

            bool insertSuccess = true;
            bool success = false;
            for (int row = pieceTiles.GetUpperBound(0); row >= 0; row--)
            {
                ISet<PieceID> movedPieces;
                insertSuccess = AddRow(PadPieceRow(pieceTiles, colOffset, row), pieceID, out movedPieces);
                if (!insertSuccess)
                {
                    if (success)
                    {
                        break;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (!success)
                {
                    success = !movedPieces.IsEmpty;
                }
                movedPieces.Remove(pieceID);
                if (!movedPieces.IsEmpty)
                {
                    if (MovedDownPieces != null)
                    {
                        MovedDownPieces(this, new MovedPiecesEventArgs(movedPieces));
                    }
                }
            }

            m_clientData[pieceID] = clientData;
            if (AddedPiece != null) 
            {
                AddedPiece(this, new AddedPieceEventArgs(IsolatePiece(pieceID)));
            }
            if (!insertSuccess)
            {
                return false;
            }

            // Now check for full rows
            IList<int> fullRows = new List<int>();
            for (int row = 0; row < Rows; row++)
            {
                bool full = true;
                for (int col = 0; col < Cols; col++)
                {
                    if (!m_tiles[row, col].IsValid)
                    {
                        full = false;
                        break;
                    }
                }
                if (full)
                {
                    fullRows.Add(row);
                }
            }
            if (fullRows.Count != 0)
            {
                // Erase rows
                IDictionary<PieceID, IList<Piece>> replacedPieces =
                    new Dictionary<PieceID, IList<Piece>>();
                foreach (int row in fullRows)
                {
                    for (int col = 0; col < Cols; col++)
                    {
                        PieceID removedPieceID = m_tiles[row, col];
                        if (!replacedPieces.ContainsKey(removedPieceID))
                        {
                            replacedPieces[removedPieceID] = new List<Piece>();
                        }
                        m_tiles[row, col] = new PieceID();
                    }
                }

                // Decompose any pieces adjacent to the cleared rows
                foreach (int row in fullRows)
                {
                    for (int col = 0; col < Cols; col++)
                    {
                        foreach (int offset in new int[] { -1, 1 })
                        {
                            if (0 <= row + offset && row + offset < Rows)
                            {
                                PieceID adjacentPieceID = m_tiles[row + offset, col];
                                if (replacedPieces.ContainsKey(adjacentPieceID))
                                {
                                    replacedPieces[adjacentPieceID].Add(
                                        RenumberPiece(IsolatePieceFrom(row + offset, col)));
                                }
                            }
                        }
                    }
                }

                // Remove replaced pieces from client data mapping
                foreach (PieceID pid in replacedPieces.Keys)
                {
                    m_clientData.Remove(pid);
                }

                // Notify event handlers
                if (RemovedRows != null)
                {
                    IDictionary<PieceID, ICollection<Piece>> replacedPiecesArg =
                            new Dictionary<PieceID, ICollection<Piece>>();
                    foreach (PieceID pid in replacedPieces.Keys)
                    {
                        replacedPiecesArg[pid] = replacedPieces[pid];
                    }
                    RemovedRows(this, new RemovedRowsEventArgs(fullRows, replacedPiecesArg));
                }

                // Shift rows up to fill hole, starting from the bottom
                for (int removedRowIndex = fullRows.Count - 1; removedRowIndex >= 0; removedRowIndex--)
                {
                    int removedRow = fullRows[removedRowIndex];
                    ISet<PieceID> movedPieces = new Set<PieceID>();
                    for (int row = removedRow + 1; row < Rows; row++)
                    {
                        for (int col = 0; col < Cols; col++)
                        {
                            PieceID curPieceID = m_tiles[row, col];
                            if (curPieceID.IsValid)
                            {
                                m_tiles[row - 1, col] = curPieceID;
                                m_tiles[row, col] = new PieceID();
                                movedPieces.Add(curPieceID);
                            }
                        }
                    }
                    if (!movedPieces.IsEmpty)
                    {
                        if (MovedUpPieces != null)
                        {
                            MovedUpPieces(this, new MovedPiecesEventArgs(movedPieces));
                        }
                    }
                }
            }

            return true;
        }

        // Shifts the pieces in the top row that are in the way of "addedTiles"
        // one space down, together with any pieces below them. The empty space
        // in the top row is filled with "addedTiles".
        // If any moved piece would go off the bottom of the well, returns false
        // without changing anything in the well. Otherwise, returns true.
        private bool AddRow(bool[] addedTiles, PieceID pieceID, out ISet<PieceID> movedPieces)
        {
            movedPieces = new Set<PieceID>();
            for (int col = 0; col < Cols; col++)
            {
                if (addedTiles[col] && m_tiles[0, col].IsValid)
                {
                    movedPieces.Add(m_tiles[0, col]);
                }
            }

            // Shift any other pieces down that are below any moved pieces

            bool restart;
            do
            {
                restart = false;
                for (int row = 0; row < Rows - 1 && !restart; row++)
                {
                    for (int col = 0; col < Cols && !restart; col++)
                    {
                        if (movedPieces.Contains(m_tiles[row, col]) &&
                            m_tiles[row + 1, col].IsValid &&
                            m_tiles[row + 1, col] != m_tiles[row, col] &&
                            movedPieces.Add(m_tiles[row + 1, col]))
                        {
                            restart = true;
                        }
                    }
                }
            } while (restart);

            // Check to see if any moved pieces would fall off the bottom of the well
            for (int col = 0; col < Cols; col++)
            {
                if (movedPieces.Contains(m_tiles[Rows - 1, col]))
                {
                    return false;
                }
            }

            // Move pieces
            for (int row = Rows - 2; row >= 0; row--)
            {
                for (int col = 0; col < Cols; col++)
                {
                    if (movedPieces.Contains(m_tiles[row, col]))
                    {
                        m_tiles[row + 1, col] = m_tiles[row, col];
                        m_tiles[row, col] = new PieceID();
                    }
                }
            }

            // Add new piece
            for (int col = 0; col < Cols; col++)
            {
                if (addedTiles[col])
                {
                    m_tiles[0, col] = pieceID;
                    movedPieces.Add(pieceID);
                }
            }
            return true;
        }     
    }
}
