using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
	/// <summary>
	/// A RotatedTexture2D pairs a texture with a rotation.
	/// </summary>
	struct RotatedTexture2D
	{
		/// <summary>
		/// The texture.
		/// </summary>
		private readonly Texture2D m_texture;

		/// <summary>
		/// The angle.
		/// </summary>
		private readonly float m_angle;

		/// <summary>
		/// Constructs a new <see cref="RotatedTexture2D"/> instance.
		/// </summary>
		/// <param name="texture">The texture.</param>
		/// <param name="angle">The angle.</param>
		public RotatedTexture2D(Texture2D texture, float angle)
		{
			m_texture = texture;
			m_angle = angle;
		}

		/// <summary>
		/// Gets the texture.
		/// </summary>
		public Texture2D Texture
		{
			get { return m_texture; }
		}

		/// <summary>
		/// Gets the angle.
		/// </summary>
		public float Angle
		{
			get { return m_angle; }
		}
	}
}
