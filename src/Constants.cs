/*
 * Layout sizes in pixels and tiles shared by drawing and game code; a 10 by 20 well of 18-pixel
 * tiles spans 180 by 360 pixels.
 */
using Microsoft.Xna.Framework;

namespace Lorvetor
{
	internal static class Constants
	{
		public const int VIEW_WIDTH = 200;
		public const int VIEW_HEIGHT = 480;
		public const int TILE_SIZE = 18;
		public const int WELL_WIDTH = 10;
		public const int WELL_HEIGHT = 20;

		public static readonly Vector2 TILE_CENTER = new Vector2(9, 9);
		public static readonly Vector2 GRID_OFFSET = new Vector2(10, 20);

		public const float TARGET_WATER_LEVEL = 110f;
	}
}
