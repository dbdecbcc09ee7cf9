/*
 * Runs one frame of the real game, then checks the shared content: both fonts are loaded, the
 * title and background textures have their expected sizes, and all sixteen edge textures are 18
 * pixels wide.
 */
using Xunit;

namespace Lorvetor.Tests
{
	public class Game1Tests
	{
		// Needs a display: run under xvfb-run where there is none.
		[Fact]
		public void OneFrameLoadsTheContentAndDrawsTheTitleScreen()
		{
			using (Game1 game = new Game1())
			{
				game.RunOneFrame();
			}

			Assert.NotNull(StaticContent.Font);
			Assert.NotNull(StaticContent.SmallFont);
			Assert.Equal(180, StaticContent.Title.Width);
			Assert.Equal(480, StaticContent.Background.Height);
			for (int edges = 0; edges < 16; edges++)
				Assert.Equal(18, TileUtil.RotatedTexture(edges).Texture.Width);
		}
	}
}
