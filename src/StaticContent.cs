/*
 * Global slots for the shared fonts and textures, read directly by the states' drawing code; each
 * stays null until assigned, so all must be set before the first draw.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
	internal static class StaticContent
	{
		private static SpriteFont m_font;
		private static SpriteFont m_smallFont;
		private static Texture2D m_title;
		private static Texture2D m_background;

		public static SpriteFont Font
		{
			get { return m_font; }
			set { m_font = value; }
		}

		public static SpriteFont SmallFont
		{
			get { return m_smallFont; }
			set { m_smallFont = value; }
		}

		public static Texture2D Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		public static Texture2D Background
		{
			get { return m_background; }
			set { m_background = value; }
		}
	}
}
