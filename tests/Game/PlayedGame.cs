using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LeapFrog;
using Microsoft.Xna.Framework;
using WindowsPhoneGame1;

namespace Tests.Game
{
    /// <summary>
    /// Game1 in a real window, touched through the touch-screen stand-in, as Program starts it.
    /// </summary>
    class PlayedGame : Game1
    {
        public readonly Stubs.TouchScreen Screen;

        public PlayedGame()
        {
            Screen = new Stubs.TouchScreen(this);
            Components.Add(Screen);
            RunOneFrame();
        }

        public void Frames(int count)
        {
            for (var i = 0; i < count; i++)
                Tick();
        }

        /// <summary>
        /// Taps at (x, y) in the game's 800x480 base units.
        /// </summary>
        public void Tap(int x, int y)
        {
            Screen.Press(OnScreen(x, y));
            Frames(1);
            Screen.Release(OnScreen(x, y));
            Frames(2);
        }

        static Vector2 OnScreen(int x, int y)
        {
            return new Vector2(x * Extensions.screenScaleX, y * Extensions.screenScaleY);
        }

        /// <summary>
        /// Drags a finger from (x, y) by dy in steps of 50 pixels.
        /// </summary>
        public void Drag(int x, int y, int dy)
        {
            Screen.Press(OnScreen(x, y));
            Frames(1);
            for (var moved = 0; Math.Abs(moved) < Math.Abs(dy); moved += Math.Sign(dy) * 50)
            {
                Screen.Move(OnScreen(x, y + moved + Math.Sign(dy) * 50));
                Frames(1);
            }
            Screen.Release(OnScreen(x, y + dy));
            Frames(1);
        }

        /// <summary>
        /// Lets game time pass in one-second updates, without waiting for it.
        /// </summary>
        public void Seconds(int count)
        {
            for (var i = 0; i < count; i++)
                Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(1001)));
        }

        public T Read<T>(string field)
        {
            return (T)typeof(Game1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
        }

        public string State
        {
            get { return Read<object>("gameState").ToString(); }
        }

        public Player Player
        {
            get { return Read<Player>("player"); }
        }

        public GameBoard Board
        {
            get { return Read<GameBoard>("gameBoard"); }
        }

        /// <summary>
        /// The board cells holding a piece, as (column, row).
        /// </summary>
        public List<Point> Pieces()
        {
            var cells = new List<Point>();
            for (var x = 0; x < 5; x++)
                for (var y = 0; y < 3; y++)
                    if (Board.GetSquare(x, y) != "Empty")
                        cells.Add(new Point(x, y));
            return cells;
        }

        /// <summary>
        /// Lets a second pass, which brings a piece onto the empty board, makes it the given kind and
        /// taps it.
        /// </summary>
        public void Hit(string kind)
        {
            Seconds(1);
            var piece = Pieces().Single();
            Board.SetSquare(piece.X, piece.Y, kind);
            TapCell(piece);
        }

        public void TapCell(Point cell)
        {
            Tap(85 + cell.X * 135 + 45, rowPositionsY[cell.Y] + 41);
        }

        /// <summary>
        /// Runs the level's clock out with the given hits and misses; the pieces left on the board
        /// are made armadillos, whose expiry costs nothing.
        /// </summary>
        public void EndLevel(int hits, int misses)
        {
            Seconds(Read<int>("timeRemaining") - 1);
            foreach (var cell in Pieces())
                Board.SetSquare(cell.X, cell.Y, "Armadillo");
            Player.CurrentLevelHits = hits;
            Player.CurrentLevelMisses = misses;
            Seconds(1);
            Frames(1);
        }
    }
}
