/*
 * Holds the current falling tetrimino, the drawable pieces keyed by PieceID, and a well whose
 * client data is each piece's colour.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
    class TetrisGame
    {
        private Tetrimino m_tetrimino;
        private IDictionary<Model.PieceID, GamePiece> m_pieces;
        private Model.Well<Color> m_well;
        private string m_pool;

        public TetrisGame()
        {
            m_pieces = new Dictionary<Model.PieceID, GamePiece>();
            m_well = new Model.Well<Color>(Constants.WELL_HEIGHT, Constants.WELL_WIDTH);
            NextBlock();
        }

        public Tetrimino Tetrimino
        {
            get { return m_tetrimino; }
        }

        public IDictionary<Model.PieceID, GamePiece> Pieces
        {
            get { return m_pieces; }
        }

        public Model.Well<Color> Well
        {
            get
            {
                return m_well;
            }
        }

        /// <summary>
        /// Draws letters without replacement. A random index is cut out of m_pool, and the pool
        /// refills from Tetrimino.Names only once empty, so each position in a refill is dealt
        /// once; a three-letter pool gives all three over three calls.
        /// </summary>
        public void NextBlock()
        {
            if (m_pool == null || m_pool.Length == 0)
            {
                m_pool = Tetrimino.Names;
            }

            int index = RandomFactory.Next(m_pool.Length);
            char letter = m_pool[index];
            m_pool = m_pool.Remove(index, 1);
            m_tetrimino = new Tetrimino(letter);
        }
    }
}
