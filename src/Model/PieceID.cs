using System;

namespace Lorvetor.Model
{
    // Opaque type that allows identification of dynamically created pieces.
    internal struct PieceID
    {
        private int m_value;

        // Can't create an empty instance.
        private PieceID(int value)
        {
            m_value = value;
        }

        static private int _prev = 0;
        // Gets the next id to use.
        static public PieceID Next
        {
            get
            {
                return new PieceID(++_prev);
            }
        }

        public override string ToString()
        {
            return "PieceID(" + m_value + ")";
        }

        // Returns true if this ID was created by calling Next, false if it was
        // default constructed.
        public bool IsValid
        {
            get { return m_value != 0; }
        }

        public override bool Equals(Object obj)
        {
            return obj is PieceID && Equals((PieceID)obj);
        }
        
        public bool Equals(PieceID p)
        {
            return m_value == p.m_value;
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }
        
        public static bool operator ==( PieceID lhs, PieceID rhs )
        {
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=( PieceID lhs, PieceID rhs )
        {
            return !lhs.Equals(rhs);
        }

    }
}
