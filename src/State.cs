/*
 * A screen state driven by Update, Draw and DrawHUD, whose events ask its owner to end it, push a
 * new state, or switch to one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Lorvetor
{
	internal interface State
	{
		event EventHandler Done;
		event EventHandler<NewStateEventArgs> PushState;
		event EventHandler<NewStateEventArgs> SwitchState;

		void Update(GameTime gameTime);
		void Draw(GameTime gameTime, SpriteBatch spriteBatch);
		void DrawHUD(GameTime gameTime, SpriteBatch spriteBatch);
		void AddEventHandlers();
		void RemoveEventHandlers();
	}
}
