/*
 * Central table of fixed screen coordinates, board dimensions and gameplay numbers shared across
 * the game. The const values are copied into calling code at compile time, while the Vector2 and
 * Color fields are ordinary static fields that code can reassign at run time.
 */
using Microsoft.Xna.Framework;

namespace WindowsPhoneGame1
{
    static class GameSettings
    {

        // Original size is 800 x 480
        public const int BaseWidth = 800;
        public const int BaseHeight = 480;

        /// <summary>
        /// Derived from the base size: 480 - 90 = 390, and 800 / 2 - 200 = 200.
        /// </summary>
        public const int GenericOffsetY = BaseHeight - 90;
        public const int GenericOffsetX = (BaseWidth / 2) - 200;
        public const int InstructionsOffsetX = 30;

        /// <summary>
        /// The board area spans horizontally on the base screen from 85 to 765, which is 680 pixels
        /// wide.
        /// </summary>
        public const int GameBoardLeftBoundsX = 85;
        public const int GameBoardRightBoundsX = 765;

        public const int RowOneY = 203;
        public const int RowTwoY = 308;
        public const int RowThreeY = 412;

        /// <summary>
        /// GameBoard sizes its square array from these two values, giving 5 x 3 = 15 squares.
        /// Changing them changes the range of valid x and y indexes.
        /// </summary>
        public const int GameBoardWidth = 5;
        public const int GameBoardHeight = 3;

        public const int PieceWidth = 90;
        public const int PieceHeight = 83;

        public const int SecondsPerRound = 30;
        /// <summary>
        /// The accuracy, in percent of hits, that counts as the threshold for a new level.
        /// </summary>
        public const int NewLevelThreshold = 80;

        //Back button positioning
        public const int BackButtonX = 5;
        public const int BackButtonY = 5;

        //Time positioning:
        public const int TimePositionX = 562;
        public const int TimePositionY = 50;

        //Scoreboard positioning:
        public const int ScoreboardScoreX = 242;
        public const int ScoreboardScoreY = 212;
        public const int ScoreboardHitsX = 398;
        public const int ScoreboardHitsY = 180;
        public const int ScoreboardMissesX = 398;
        public const int ScoreboardMissesY = 254;

        //Pause Menu positioning:
        public static Vector2 PauseTextPos = new Vector2(200, 130);
        public static Vector2 MainMenuTextPos = new Vector2(200, 240);
        public static Vector2 ContinueTextPos = new Vector2(180, 340);

        //High Scores Offsets:
        public const int HighScoresOffsetX = 30;
        public const int HighScoresTitleOffsetY = 52;
        public const int HighScoresScoreOffsetY = 100;

        //High Scores positioning:
        public const int HighScoresTitlePositionX = BaseWidth/2;
        /// <summary>
        /// Half of BaseWidth, 400, which is the horizontal centre of the base screen.
        /// </summary>
        public const int HighScoresTitlePositionY = 40;
        public const int HighScoresScoreOffsetX = 170;
        public const int HighScoresNameOffsetX = 270;
        public const int HighScoresEntryTopPad = 30;
        public const int HighScoresEntryBtmPad = 92;

        //Color for timer when bonus time added:
        public static Color BonusColor = new Color(237, 231, 6);

        

        //Combo:
        public const int ComboThreshold = 5;
        public const int ComboScore = 10;
    }
}
