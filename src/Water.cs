using PrimitivesSample;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Lorvetor
{
	/// <summary>
	/// This class will be instantiated and desplayed from game1.cs
	/// This class represents the entire body of water by an array of Springs.
	/// It manages the interaction between all the springs.
	/// </summary>
	class Water
	{

		/// <summary>
		/// An array of springs that make up the body of water.
		/// More springs create a smoother and more realistic look.
		/// More Springs decrease performance.
		/// </summary>
		private Spring[] m_springs;

		/// <summary>
		/// Keeps track of the elapsed time during the current water instance.
		/// This value is used to determine if a splash should occur at the
		/// leftmost or rightmost side of the body of water.
		/// </summary>
		private int m_splashCounter;

		/// <summary>
		/// The height of each spring that makes up the water instance.
		/// </summary>
		private float m_height;

		/// <summary>
		/// Constructor for Water
		/// Takes in a height as a parameter.
		/// </summary>
		public Water(float height)
		{
			m_splashCounter = 0;
			m_height = height;
			// Creates 51 spring instances - a 50 piece representation of the body of water.
			// By setting the length of the array to 51, we create a full inclusive range of 0 through 50.
			// 51 creates an intuitive look at the geometry above.
			m_springs = new Spring[51];

			for (int i = 0; i < m_springs.Length; i++)
			{
				m_springs[i] = new Spring(height);
			}
		}

		public float Height
		{
			get { return m_height; }
			set
			{
				float delta = value - m_height;
				foreach (Spring spring in m_springs)
				{
					spring.Height += delta;
					spring.TargetHeight += delta;
				}
				m_height = value;
			}
		}

		/// <summary>
		/// Called to update the body of water on every frame.
		/// </summary>
		public void Update()
		{
			// Every 100 frames, sets the leftmost and rightmost springs to splash.
			// This create the effect of wind, with the magnitude of the spring's
			// splash factored by a recalculated random number.
			if (m_splashCounter % 100 == 0)
			{
				Splash(0, 10f * RandomFactory.NextFloat());
			}
			if (m_splashCounter % 100 == 50)
			{
				Splash(m_springs.Length - 1, 10f * RandomFactory.NextFloat());
			}
			m_splashCounter++;

			// Loops through each spring to simulate movement by changing it's height.
			foreach (Spring spring in m_springs)
			{
				spring.Update();
			}

			// We create two arrays.  Each value in the array will keep track of the
			// change in height for each spring.  We declare the arrays outside
			// of the loop so that every pass of the loop reuses the same arrays.

			float[] leftDeltas = new float[m_springs.Length];
			float[] rightDeltas = new float[m_springs.Length];

			// This creates the spread, or the effect that the springs heights
			// are influencing the heights of the neighbors and are influenced by
			// its neighbors’ heights.  Essentially this simulates pressure
			// throughout the body of water.  It is ok if we treat a spring
			// as influencing more neighbors than just one neighbor on each side.
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < m_springs.Length; i++)
				{
					if (i > 0)
					{
						leftDeltas[i] = 0.25f * (m_springs[i].Height - m_springs[i - 1].Height);
						m_springs[i - 1].Velocity += leftDeltas[i];
					}
					if (i < m_springs.Length - 1)
					{
						rightDeltas[i] = 0.25f * (m_springs[i].Height - m_springs[i + 1].Height);
						m_springs[i + 1].Velocity += rightDeltas[i];
					}
				}

				for (int i = 0; i < m_springs.Length; i++)
				{
					if (i > 0) m_springs[i - 1].Height += leftDeltas[i];
					if (i < m_springs.Length - 1) m_springs[i + 1].Height += rightDeltas[i];
				}
			}

		}

		/// <summary>
		/// Called to render the body of water to the screen on every frame.
		/// </summary>
		/// <param name="primitivesBatch">A primitive batch by which to draw the body of water.</param>
		public void Draw(PrimitiveBatch primitivesBatch)
		{
			primitivesBatch.Begin(PrimitiveType.TriangleList);
			// Creates the bottom of the water color - inludes an alpha value of 120 so we can see through the water.
			// Since all water sits above the bottom of the screen, we can set this as a constant.
			Color bottomColor = new Color(0, 15, 40, 120);
			// Creates the top color for the water surface.
			Color topColor = new Color(51, 127, 255, 120);
			// Calculates the space, on the x axis, between each spring's location.
			float spacing = Constants.VIEW_WIDTH / (m_springs.Length - 1f);
			for (int i = 1; i < m_springs.Length; i++)
			{
				// Calculates the vectors for the change between four points - the spring's original location and the spring's new location with the new height.
				// Vectors identified as: TL (Top Left), TR (Top Right), BL (Bottom Left), BR (Bottom Right).
				Vector2 newHeightTL = new Vector2((i - 1) * spacing, m_springs[i - 1].Height);
				Vector2 newHeightTR = new Vector2(i * spacing, m_springs[i].Height);
				Vector2 originalHeightBR = new Vector2(newHeightTR.X, Constants.VIEW_HEIGHT);
				Vector2 originalHeightBL = new Vector2(newHeightTL.X, Constants.VIEW_HEIGHT);
				// We form two triangles from the four vertices to create the layering effect.
				// top left -> top right -> bottom right
				primitivesBatch.AddVertex(newHeightTL, topColor);
				primitivesBatch.AddVertex(newHeightTR, topColor);
				primitivesBatch.AddVertex(originalHeightBR, bottomColor);
				// top left -> bottom right -> bottom left
				primitivesBatch.AddVertex(newHeightTL, topColor);
				primitivesBatch.AddVertex(originalHeightBR, bottomColor);
				primitivesBatch.AddVertex(originalHeightBL, bottomColor);

			}
			primitivesBatch.End();
		}

		/// <summary>
		/// Simulates a splash effect for a spring in the body of water.
		/// </summary>
		private void Splash(int index, float velocity)
		{
			// Ensures not to splash a non-existant spring.
			if (index >= 0 && index < m_springs.Length)
			{
				m_springs[index].Velocity = velocity;
			}
		}

	}
}
