using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PrimitivesSample;
using Lorvetor.States;

namespace Lorvetor
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager m_graphics;
        SpriteBatch m_spriteBatch;
        PrimitiveBatch m_primitiveBatch;
        Stack<State> m_stateStack;
        Water m_water;

        public Game1()
        {
            m_graphics = new GraphicsDeviceManager( this );
            m_graphics.PreferredBackBufferWidth = Constants.VIEW_WIDTH;
            m_graphics.PreferredBackBufferHeight = Constants.VIEW_HEIGHT;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            m_stateStack = new Stack<State>();
            m_water = new Water( Constants.VIEW_HEIGHT );
            PushState( new SplashState( m_water ) );
        }

        private void PushState( object sender, NewStateEventArgs e )
        {
            if (m_stateStack.Count != 0)
            {
                // Remove event handlers; they will be restored as
                // we leave the new state.
                m_stateStack.Peek().RemoveEventHandlers();
            }
            PushState(e.State);
        }

        private void PushState( State state )
        {
            state.Done += StateDone;
            state.PushState += PushState;
            state.SwitchState += SwitchState;
            state.AddEventHandlers();
            m_stateStack.Push( state );
        }

        private void RemoveState( State toRemove )
        {
            if (m_stateStack.Count != 0)
            {
                m_stateStack.Peek().RemoveEventHandlers();
            }
            do
            {
                State state = m_stateStack.Peek();
                state.Done -= StateDone;
                state.PushState -= PushState;
                state.SwitchState -= SwitchState;
                m_stateStack.Pop();
                if (state == toRemove)
                {
                    break;
                }
            } while (m_stateStack.Count != 0);
        }

        private void StateDone( object sender, EventArgs e )
        {
            if (sender is State)
            {
                RemoveState((State)sender);
                if (m_stateStack.Count != 0)
                {
                    m_stateStack.Peek().AddEventHandlers();
                }
            }
        }

        private void SwitchState(object sender, NewStateEventArgs e)
        {
            if (sender is State)
            {
                RemoveState((State)sender);
                PushState(e.State);
            }
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            base.LoadContent();

            // Create a new SpriteBatch, which can be used to draw textures.
            m_spriteBatch = new SpriteBatch(GraphicsDevice);
            m_primitiveBatch = new PrimitiveBatch(GraphicsDevice);

            // Setup the edge tiles
            Texture2D edge00 = Content.Load<Texture2D>("0000");
            Texture2D edge01 = Content.Load<Texture2D>("0001");
            Texture2D edge11 = Content.Load<Texture2D>("0011");
            Texture2D edge0101 = Content.Load<Texture2D>("0101");
            Texture2D edge0111 = Content.Load<Texture2D>("0111");
            Texture2D edge1111 = Content.Load<Texture2D>("1111");
            Lorvetor.TileUtil.SetupRotatedTextures(edge00, edge01, edge11, edge0101, edge0111, edge1111);

            // Set up static content
            StaticContent.Font = Content.Load<SpriteFont>("CaliBrush14");
            StaticContent.SmallFont = Content.Load<SpriteFont>("Kootenay10");
            StaticContent.Title = Content.Load<Texture2D>("title");
            StaticContent.Background = Content.Load<Texture2D>("background");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            base.UnloadContent();
            m_spriteBatch.Dispose();
            m_primitiveBatch.Dispose();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update( GameTime gameTime )
        {
            base.Update(gameTime);

            m_water.Update();

            if (m_stateStack.Count != 0)
            {
                m_stateStack.Peek().Update(gameTime);
            }
            else 
            {
                this.Exit();
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (m_stateStack.Count != 0)
            {
                m_spriteBatch.Begin();
                m_stateStack.Peek().Draw( gameTime, m_spriteBatch );
                m_spriteBatch.End();
                m_water.Draw( m_primitiveBatch );
                m_spriteBatch.Begin();
                m_stateStack.Peek().DrawHUD( gameTime, m_spriteBatch );
                m_spriteBatch.End();
            }
        }
    }
}
