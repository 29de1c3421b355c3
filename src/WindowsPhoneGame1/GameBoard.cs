using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WindowsPhoneGame1
{
    /// <summary>
    /// Holds a GameBoardWidth x GameBoardHeight grid (5 x 3) of GamePiece objects, indexed [x, y]
    /// with x as the column.
    /// </summary>
    class GameBoard
    {
        /*
         * The game board will consist of GameBoardWidth x GameBoardHeight squares.
         * Each square will hold a game piece representing either empty, bucket, cactus or armadillo.
         */
        
        Random rand = new Random();

        // A board of GamePieces GameBoardWidth x GameBoardHeight, containing information for each square
        private GamePiece[,] boardSquares = new GamePiece[GameSettings.GameBoardWidth, GameSettings.GameBoardHeight];

        // A list of squares that contain game pieces, in the form of:
        // List<Vector2>[x, y]
        private List<Vector2> squaresWithPieces = new List<Vector2>();

        // Constructor: build game board
        public GameBoard()
        {
            // Every square must hold a GamePiece before any other call, because SetSquare and
            // RandomPiece change the existing object rather than replacing it.
            this.ClearBoard();
        }

        /// <summary>
        /// Allocates a fresh "Empty" piece for every square, so any GamePiece reference taken
        /// earlier stops being part of the board.
        /// </summary>
        public void ClearBoard()
        {
            for (int x = 0; x < GameSettings.GameBoardWidth; ++x)
            {
                for (int y = 0; y < GameSettings.GameBoardHeight; ++y)
                {
                    boardSquares[x, y] = new GamePiece("Empty");
                }
            }
        }

        /// <summary>
        /// Returns the live board object, so changes made through it, such as TimeRemaining, show
        /// on the board. x must be 0-4 and y 0-2, or the array throws IndexOutOfRangeException.
        /// </summary>
        public GamePiece GetGamePiece(int x, int y)
        {
            return boardSquares[x, y];
        }

        //Get a square as string
        public String GetSquare(int x, int y)
        {
            return boardSquares[x, y].PieceType;
        }

        /// <summary>
        /// Changes the type of the piece already in the square in place. The string should be one
        /// of GamePiece.PieceTypes, or ScoreValue will not recognise it.
        /// </summary>
        public void SetSquare(int x, int y, String gamePiece)
        {
            boardSquares[x, y].SetPiece(gamePiece);
        }

        /// <summary>
        /// Next(101) yields 0-100, which is 101 equally likely values. 0-69 (70 values, about 69%)
        /// gives Bucket, 70-79 (10 values, about 10%) gives Cactus, and 80-100 (21 values, about
        /// 21%) gives Armadillo. This method never picks Empty.
        /// </summary>
        public void RandomPiece(int x, int y)
        {

            int r = rand.Next(101);
            int i;

            if (r < 70)
            {
                i = 0;
            }
            else if (r >= 70 && r < 80)
            {
                i = 1;
            }
            else
            {
                i = 2;
            }

            boardSquares[x, y].SetPiece(GamePiece.PieceTypes[i]);
        }

        /// <summary>
        /// A tapped square goes back to Empty. Scoring is not done here.
        /// </summary>
        public void squareTouched(int x, int y)
        {
            SetSquare(x, y, "Empty");
        }
    }
}
