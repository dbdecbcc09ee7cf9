/*
 * Carries the state that a push or switch request should put in place.
 */
using System;

namespace Lorvetor
{
	internal class NewStateEventArgs : EventArgs
	{
		private readonly State m_state;
		public NewStateEventArgs(State state)
		{
			m_state = state;
		}
		public State State
		{
			get { return m_state; }
		}
	}
}
