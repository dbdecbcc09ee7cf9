/*
 * Drives states directly by faking held keys and calling Update, then checks which state each one
 * pushes, switches to or ends with. Hold sets the keys through Keyboard's non-public static
 * SetKeys, found by reflection. The constructor holds no keys, so every test starts from an empty
 * keyboard.
 */
using System.Collections.Generic;
using System.Reflection;
using Lorvetor.States;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Lorvetor.Tests
{
	public class StateTests
	{
		private readonly GameTime m_time = new GameTime();

		// Holds these keys down, as the window's platform reports them to Keyboard.
		private static void Hold(params Keys[] keys)
		{
			// If Keyboard has no such method, GetMethod returns null and this line throws before
			// any key is set.
			typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic)
				.Invoke(null, new object[] { new List<Keys>(keys) });
		}

		public StateTests()
		{
			Hold();
		}

		// Whether the state raises Done on the update where this key goes down.
		private bool EndsOn(State state, Keys key)
		{
			bool done = false;
			state.Done += (s, e) => done = true;
			Hold(key);
			state.Update(m_time);
			return done;
		}

		[Fact]
		public void TheTitleWaterRisesToItsLevelAndEnterStartsAGame()
		{
			Water water = new Water(480f);
			SplashState splash = new SplashState(water);
			State pushed = null;
			splash.PushState += (s, e) => pushed = e.State;
			for (int frame = 0; frame < 100; frame++)
				splash.Update(m_time);
			// Starting from 480, the water settles at 380 within 100 updates.
			Assert.Equal(380f, water.Height);

			Hold(Keys.Enter);
			splash.Update(m_time);
			Assert.Equal(Constants.TARGET_WATER_LEVEL, water.Height);
			Assert.IsType<PlaceState>(pushed);

			Assert.True(EndsOn(splash, Keys.Escape));
		}

		[Fact]
		public void AFailedDropOrEscapeEndsTheGameAndEnterLeavesGameOver()
		{
			TetrisGame game = new TetrisGame();
			// Twenty one-row gray pieces stacked at column 1 leave no room for the drop that Space
			// starts, so that update switches to GameOverState.
			for (int row = 0; row < 20; row++)
				Assert.True(game.Well.AddPiece(new bool[,] { { true, true, true, true, true, true, true, true } }, 1, Color.Gray));
			PlaceState place = new PlaceState(game);
			State switched = null;
			place.SwitchState += (s, e) => switched = e.State;
			Hold(Keys.Space);
			place.Update(m_time);
			Assert.IsType<GameOverState>(switched);

			switched = null;
			Hold(Keys.Escape);
			place.Update(m_time);
			Assert.IsType<GameOverState>(switched);

			Assert.True(EndsOn(switched, Keys.Enter));
		}
	}
}
