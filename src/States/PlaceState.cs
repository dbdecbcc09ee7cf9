/*
 * Handles the player's turn. Each Update compares the keyboard with the previous frame, so Z, X,
 * Left and Right act once per press to rotate or shift the falling tetrimino, and Space drops it
 * into the well. Well events raised by that drop become animation states pushed through PushState,
 * while Escape, Back or a failed drop switches to the game-over state. Game1 subscribes to these
 * events and calls AddEventHandlers and RemoveEventHandlers as this state gains or loses the top
 * of the stack.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Lorvetor.Model.EventArgs;

namespace Lorvetor.States
{
    class PlaceState : State
    {
        // Fire this event when moving to the next state.
        public event EventHandler<NewStateEventArgs> PushState;
        public event EventHandler<NewStateEventArgs> SwitchState;

        private TetrisGame m_game;
        private KeyboardState m_oldKbState;

        /// <summary>
        /// Add and remove discard the handler, so Game1's StateDone is never called for this state,
        /// which leaves the stack only through SwitchState.
        /// </summary>
        public event EventHandler Done
        {
            add { }
            remove { }
        }

        public PlaceState(TetrisGame game)
        {
            m_game = game;
        }

        public void AddEventHandlers()
        {
            m_game.Well.AddedPiece += AddedPiece;
            m_game.Well.MovedDownPieces += MovedDownPieces;
            m_game.Well.MovedUpPieces += MovedUpPieces;
            m_game.Well.RemovedRows += RemovedRows;
        }

        public void RemoveEventHandlers()
        {
            m_game.Well.AddedPiece -= AddedPiece;
            m_game.Well.MovedDownPieces -= MovedDownPieces;
            m_game.Well.MovedUpPieces -= MovedUpPieces;
            m_game.Well.RemovedRows -= RemovedRows;
        }

        /// <summary>
        /// Through Game1.SwitchState, this pops this state and any states above it, then pushes a
        /// GameOverState. With no subscriber, nothing happens.
        /// </summary>
        private void End()
        {
            if (SwitchState != null)
            {
                SwitchState(this, new NewStateEventArgs(new GameOverState(m_game)));
            }
        }

        public void Update(GameTime gameTime)
        {
            KeyboardState kbState = Keyboard.GetState();

            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed ||
                kbState.IsKeyDown(Keys.Escape))
            {
                End();
            }

            // m_oldKbState starts as the default state with every key up, so a key already held on
            // the first frame counts as a press.
            if (m_oldKbState.IsKeyUp(Keys.Z) && kbState.IsKeyDown(Keys.Z))
            {
                m_game.Tetrimino.RotateLeft();
            }

            if (m_oldKbState.IsKeyUp(Keys.X) && kbState.IsKeyDown(Keys.X))
            {
                m_game.Tetrimino.RotateRight();
            }

            if (m_oldKbState.IsKeyUp(Keys.Left) && kbState.IsKeyDown(Keys.Left))
            {
                m_game.Tetrimino.MoveLeft();
            }

            if (m_oldKbState.IsKeyUp(Keys.Right) && kbState.IsKeyDown(Keys.Right))
            {
                m_game.Tetrimino.MoveRight();
            }

            if (m_oldKbState.IsKeyUp(Keys.Space) && kbState.IsKeyDown(Keys.Space))
            {
                // AddPiece returns false when a piece would be pushed off the bottom of the well,
                // and that ends the game.
                if (!m_game.Well.AddPiece(m_game.Tetrimino.Tiles, m_game.Tetrimino.ColOffset,
                    m_game.Tetrimino.Color))
                {
                    End();
                }
            }

            m_oldKbState = kbState;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(StaticContent.Background, Vector2.Zero, Color.White);
            m_game.Tetrimino.Draw(spriteBatch);

            foreach (GamePiece piece in m_game.Pieces.Values)
            {
                piece.Draw(spriteBatch, 0);
            }
        }

        public void DrawHUD(GameTime gameTime, SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Game1 answers the push by removing this state's well handlers, so once one animation is
        /// pushed, later events raised in the same AddPiece call no longer reach these methods.
        /// </summary>
        private void StartAnimation(Animation animation)
        {
            AnimationState state = new AnimationState(m_game, animation);
            if (PushState != null)
            {
                PushState(this, new NewStateEventArgs(state));
            }
        }

        private void AddedPiece(object sender, AddedPieceEventArgs e)
        {
            StartAnimation(new Lorvetor.Animations.AddedPieceAnimation(m_game, e.Piece));
        }

        private void MovedDownPieces(object sender, MovedPiecesEventArgs e)
        {
            StartAnimation(new Lorvetor.Animations.MoveDownPiecesAnimation(m_game, e.PieceIDs));
        }

        private void MovedUpPieces(object sender, MovedPiecesEventArgs e)
        {
            StartAnimation(new Lorvetor.Animations.MovedUpPiecesAnimation(m_game, e.PieceIDs));
        }

        private void RemovedRows(object sender, RemovedRowsEventArgs e)
        {
            StartAnimation(new Lorvetor.Animations.RemovedRowsAnimation(m_game, e.Rows, e.ReplacedPieces));
        }

    }
}
