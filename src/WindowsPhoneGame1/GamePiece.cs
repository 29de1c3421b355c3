/*
 * Holds what a board square contains: a type name string, a score derived from that name, and a
 * stored time value. GameBoard creates each piece as "Empty" and later changes it in place with
 * SetPiece instead of replacing the object.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGame1
{
    class GamePiece
    {
        // First three are 'playable', fourth is empty piece:
        public static string[] PieceTypes = { "Bucket", "Cactus", "Armadillo", "Empty" };

        /// <summary>
        /// Indexes 0 through 2 of PieceTypes (Bucket, Cactus, Armadillo) are the playable ones.
        /// </summary>
        public const int MaxPlayablePieceIndex = 2;

        public const int EmptyPieceIndex = 3;

        private String gamePiece;
        private int scoreValue;
        private float timeRemaining;

        public String PieceType
        {
            get { return gamePiece; }
        }

        public float TimeRemaining
        {
            get { return timeRemaining; }
            set { this.timeRemaining = value; }
        }

        /// <summary>
        /// The score is recomputed from the type name on every read, and the comparison is
        /// case-sensitive. A name that is not recognised falls to the default branch and returns
        /// the last cached value, or 0 if the score was never read. For example, a piece read as
        /// Cactus returns 20, and after SetPiece("Rock") it still returns 20.
        /// </summary>
        public int ScoreValue
        {
            get 
            {
                switch (gamePiece)
                {
                    case "Bucket":
                        scoreValue = 5;
                        break;
                    case "Cactus":
                        scoreValue = 20;
                        break;
                    case "Armadillo":
                        scoreValue = -3;
                        break;
                    case "Empty":
                        scoreValue = 0;
                        break;
                    default:
                        break;
                }

                return scoreValue;
            }

           
        }

        //This constructor takes a String representing the piece type to create a GamePiece:
        public GamePiece(String gamePiece)
        {
            this.gamePiece = gamePiece;
        }

        public void SetPiece(String gamePiece)
        {
            this.gamePiece = gamePiece;
        }
    }
}
