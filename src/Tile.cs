namespace Lorvetor
{
    class Tile
    {
        private int m_row;
        private int m_col;
        private readonly int m_edges;

        public Tile(int row, int col, int edges)
        {
            m_row = row;
            m_col = col;
            m_edges = edges;
        }

        // The index of the row of this tile.
        public int Row
        {
            get
            {
                return m_row;
            }
            set 
            {
                m_row = value;
            }
        }

        // The index of the column of this tile.
        public int Col
        {
            get
            {
                return m_col;
            }
            set
            {
                m_col = value;
            }
        }

        // The edges of this tile, as bits in least significant order:
        //   0 - left edge
        //   1 - bottom edge
        //   2 - right edge
        //   3 - top edge
        public int Edges
        {
            get
            {
                return m_edges;
            }
        }
    }
}
