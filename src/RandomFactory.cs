using System;

namespace Lorvetor
{
	/// <summary>
	/// A factory for generating random numbers.
	/// </summary>
	static class RandomFactory
	{
		/// <summary>
		/// The random number generator.
		/// </summary>
		private static readonly Random m_rnd = new Random();

		/// <summary>
		/// Generates a random number between zero and maxValue - 1, inclusive.
		/// </summary>
		/// <param name="maxValue">The maximum value for the random number.</param>
		/// <returns>A random integer.</returns>
		public static int Next(int maxValue)
		{
			return m_rnd.Next(maxValue);
		}

		/// <summary>
		/// Generates a random float between 0 and 1.
		/// </summary>
		/// <returns>A random float.</returns>
		public static float NextFloat()
		{
			return (float) m_rnd.NextDouble();
		}
	}
}
