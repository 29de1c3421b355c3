/*
 * Checks single game rules without running the game: board cells and their pieces, random pieces,
 * piece scores, rising fly texts, scaled hit tests and the profanity filter.
 */
using LeapFrog;
using Microsoft.Xna.Framework;
using WindowsPhoneGame1;
using Xunit;

namespace Tests.Game
{
    public class RuleTests
    {
        [Fact]
        public void TheBoardStartsEmptyAndChangesItsPiecesInPlace()
        {
            var board = new GameBoard();
            var piece = board.GetGamePiece(4, 2);
            Assert.Equal("Empty", board.GetSquare(4, 2));

            board.SetSquare(4, 2, "Cactus");
            // SetSquare must change the existing piece object rather than replace it, while
            // ClearBoard below creates new ones.
            Assert.Same(piece, board.GetGamePiece(4, 2));
            Assert.Equal("Cactus", piece.PieceType);
            // Touching a cell empties it.
            board.squareTouched(4, 2);
            Assert.Equal("Empty", board.GetSquare(4, 2));

            board.ClearBoard();
            Assert.NotSame(piece, board.GetGamePiece(4, 2));
        }

        [Fact]
        public void RandomPiecesArePlayableNeverEmpty()
        {
            var board = new GameBoard();
            for (var i = 0; i < 300; i++)
            {
                board.RandomPiece(0, 0);
                // Three hundred draws make it unlikely that a rare Empty result would slip
                // through.
                Assert.Contains(board.GetSquare(0, 0), new[] { "Bucket", "Cactus", "Armadillo" });
            }
        }

        [Fact]
        public void PieceScoresFollowTheirKindAndUnknownKindsKeepTheLastScore()
        {
            var piece = new GamePiece("Bucket");
            Assert.Equal(5, piece.ScoreValue);
            piece.SetPiece("Cactus");
            Assert.Equal(20, piece.ScoreValue);
            piece.SetPiece("Armadillo");
            Assert.Equal(-3, piece.ScoreValue);
            // Kinds are matched case-sensitively, so "bucket" is unknown and the piece keeps its
            // last score of -3.
            piece.SetPiece("bucket");
            Assert.Equal(-3, piece.ScoreValue);
            piece.SetPiece("Empty");
            Assert.Equal(0, piece.ScoreValue);
            // A piece created with an unknown kind starts at 0.
            Assert.Equal(0, new GamePiece("unknown").ScoreValue);
        }

        [Fact]
        public void FlyTextsStartScaledRiseAndCompleteAfterTheirFrames()
        {
            var text = new FlyText(100, 200, "+5", Color.Green, 3, 0.5f, 2f);
            // Position 100 scaled by 0.5 gives 50, and 200 scaled by 2 gives 400.
            Assert.Equal(50f, text.X);
            Assert.Equal(400f, text.Y);
            for (var i = 0; i < 3; i++)
                text.Update();
            Assert.False(text.IsCompleted);
            // After three updates the text is expected 0.9 above its start and still running; it
            // completes only on the fourth update.
            Assert.Equal(399.1f, text.Y, 3);
            text.Update();
            Assert.True(text.IsCompleted);
        }

        [Fact]
        public void ScaledContainsTestsScreenPixelsAgainstBaseRectangles()
        {
            var (scaleX, scaleY) = (Extensions.screenScaleX, Extensions.screenScaleY);
            // The screen scales are static and shared with other tests, so they are restored in
            // finally even if an assert fails.
            try
            {
                Extensions.screenScaleX = 2f;
                Extensions.screenScaleY = 1.5f;
                var rect = new Rectangle(10, 10, 33, 20);
                // With scales 2 and 1.5, the base rectangle covers screen x from 20 up to, but not
                // including, 86, and y from 15 up to, but not including, 45, so 85 and 44 are
                // inside while 86, 45 and 19 are outside.
                Assert.True(rect.ScaledContains(20, 15));
                Assert.True(rect.ScaledContains(85, 44));
                Assert.False(rect.ScaledContains(86, 44));
                Assert.False(rect.ScaledContains(85, 45));
                Assert.False(rect.ScaledContains(19, 15));
            }
            finally
            {
                Extensions.screenScaleX = scaleX;
                Extensions.screenScaleY = scaleY;
            }
        }

        [Fact]
        public void ProfanityIsMaskedOnlyForAWholeListedName()
        {
            // Matching ignores case, and each character of the word is replaced by the mask.
            Assert.Equal("****", ProfanityFilter.ReplaceBadWords("TwAt"));
            Assert.Equal("####", ProfanityFilter.ReplaceBadWords("Shit", '#'));
            // "shitake mushroom" is kept because the name as a whole is not listed, while "Shitty"
            // is masked in full with six stars for six letters.
            Assert.Equal("shitake mushroom", ProfanityFilter.ReplaceBadWords("shitake mushroom"));
            Assert.Equal("******", ProfanityFilter.ReplaceBadWords("Shitty"));
            Assert.False(ProfanityFilter.IsBadWord("   "));
            // Blank and null names are not treated as bad words.
            Assert.False(ProfanityFilter.IsBadWord(null));
        }
    }
}
