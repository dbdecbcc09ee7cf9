/*
 * A damped spring pulling a height toward its target height, advanced one step per Update call.
 */
namespace Lorvetor
{
	internal class Spring
	{
		private float m_height;
		private float m_targetHeight;
		private float m_velocity;

		public Spring(float height)
		{
			m_height = height;
			m_targetHeight = height;
			m_velocity = 0;
		}

		public void Update()
		{
			float x = m_height - m_targetHeight;

			// F = -k * x - c * v
			float F = -0.025f * x - 0.025f * m_velocity;

			// Height moves by the old velocity before the force changes it; from height 10, target
			// 0 and at rest, one step leaves height 10 and velocity -0.25.
			m_height += m_velocity;
			m_velocity += F;
		}

		public float Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public float TargetHeight
		{
			get { return m_targetHeight; }
			set { m_targetHeight = value; }
		}

		public float Velocity
		{
			get { return m_velocity; }
			set { m_velocity = value; }
		}
	}
}
