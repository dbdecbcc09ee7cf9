/*
 * A frame-stepped animation that draws itself and raises Done when finished.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
	internal interface Animation
	{
		event EventHandler Done;

		void Step();
		void Draw(SpriteBatch spriteBatch);
	}
}
