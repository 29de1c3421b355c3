/*
 * Plays Game1 end to end through PlayedGame, with taps in 800x480 base units, whole seconds of
 * game time and forced level endings. The constructor saves default settings before each test, so
 * scores saved by earlier tests do not carry over; the assembly attribute runs the tests one at a
 * time. Across the tests, (50, 30) acts as back, and (200, 420), (400, 420) and (600, 420) open
 * play, instructions and high scores from the title screen. On the scoreboards, (200, 420) replays
 * and (600, 420) goes on. Private fields are read through reflection to check timers, levels and
 * scroll offsets.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LeapFrog;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using WindowsPhoneGame1;
using Xunit;

namespace Tests.Game
{
    public class GameTests
    {
        public GameTests()
        {
            new SaveSettings().Save();
        }

        static List<string> FlyTexts(PlayedGame game)
        {
            // Reads the private fly-text queue, so the texts are checked in the order they were
            // queued.
            return game.Read<Queue<FlyText>>("flyTexts").Select(text => text.Text).ToList();
        }

        [Fact]
        public void TitleScreenOpensEachScreenAndBackReturns()
        {
            using (var game = new PlayedGame())
            {
                Assert.Equal("TitleScreen", game.State);
                game.Tap(400, 420);
                Assert.Equal("Instructions", game.State);
                game.Tap(50, 30);
                Assert.Equal("TitleScreen", game.State);
                game.Tap(600, 420);
                Assert.Equal("HighScores", game.State);
                game.Tap(50, 30);
                Assert.Equal("TitleScreen", game.State);
                game.Tap(200, 420);
                Assert.Equal("Gameplay", game.State);
                // Entering play is expected to start the music; the scoreboard test expects it
                // stopped.
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }

        [Fact]
        public void BackOnTheTitleScreenLeavesTheGame()
        {
            using (var game = new PlayedGame())
            {
                var exited = false;
                game.GameExit += (sender, args) => exited = true;
                game.Tap(50, 30);
                Assert.True(exited);
                // Back on the title screen raises GameExit and stops the game loop.
                Assert.False(game.IsRunning);
            }
        }

        [Fact]
        public void TappedPiecesScoreWithFlyTexts()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                game.Hit("Bucket");
                Assert.Equal(5, game.Player.Score);
                game.Hit("Cactus");
                Assert.Equal(25, game.Player.Score);
                game.Hit("Armadillo");
                // Bucket +5, cactus +20 and armadillo -3 give 5, 25 and then 22; the armadillo
                // counts as a miss, not a hit.
                Assert.Equal(22, game.Player.Score);
                Assert.Equal(2, game.Player.CurrentLevelHits);
                Assert.Equal(1, game.Player.CurrentLevelMisses);
                Assert.Equal(new[] { "+5", "+20", "-3" }, FlyTexts(game));

                // Cell (4, 2) is empty after the taps above, so tapping it must leave both score
                // and misses unchanged.
                game.TapCell(new Microsoft.Xna.Framework.Point(4, 2));
                Assert.Equal(22, game.Player.Score);
                Assert.Equal(1, game.Player.CurrentLevelMisses);
            }
        }

        [Fact]
        public void EveryFifthHitInARowGivesABonus()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                for (var i = 0; i < 4; i++)
                    game.Hit("Bucket");
                // The armadillo breaks the streak, so the four buckets after it do not yet earn
                // the bonus.
                game.Hit("Armadillo");
                for (var i = 0; i < 4; i++)
                    game.Hit("Bucket");
                Assert.DoesNotContain("BONUS +10", FlyTexts(game));
                game.Hit("Bucket");

                // Four buckets give 20, the armadillo takes 3, and five more buckets give 25 plus
                // the 10 bonus for five in a row, so 52.
                Assert.Equal(4 * 5 - 3 + 5 * 5 + 10, game.Player.Score);
                Assert.Contains("BONUS +10", FlyTexts(game));
            }
        }

        [Fact]
        public void AnExpiredBucketOrCactusCostsAMissAndAPoint()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                game.Seconds(1);
                var first = game.Pieces().Single();
                // An armadillo that expires must cost nothing, unlike a bucket or cactus.
                game.Board.SetSquare(first.X, first.Y, "Armadillo");
                game.Seconds(3);
                Assert.Equal(0, game.Player.Score);
                Assert.Equal(0, game.Player.CurrentLevelMisses);

                var second = game.Pieces().Single();
                game.Board.SetSquare(second.X, second.Y, "Cactus");
                game.Seconds(1);
                // One more second is enough for the cactus to expire, taking one point and adding
                // one miss to both the level and total counts.
                Assert.Equal(-1, game.Player.Score);
                Assert.Equal(1, game.Player.CurrentLevelMisses);
                Assert.Equal(1, game.Player.TotalMisses);
            }
        }

        [Fact]
        public void BackDuringPlayPausesWithContinueAndMainMenu()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                game.Tap(50, 30);
                Assert.Equal("GameplayPaused", game.State);
                var time = game.Read<int>("timeRemaining");
                game.Seconds(3);
                // The pause must stop the level clock, so three seconds later the remaining time
                // is unchanged.
                Assert.Equal(time, game.Read<int>("timeRemaining"));

                // (260, 370) is Continue on the pause screen; (280, 270) below is Main Menu.
                game.Tap(260, 370);
                Assert.Equal("Gameplay", game.State);
                game.Tap(50, 30);
                game.Tap(280, 270);
                Assert.Equal("TitleScreen", game.State);
            }
        }

        [Fact]
        public void ALevelBelowEightyPercentEndsOnTheScoreboard()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                // 3 hits out of 4 taps is 75 percent, below the 80 percent needed to go on.
                game.EndLevel(3, 1);
                Assert.Equal("Scoreboard", game.State);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                game.Tap(50, 30);
                Assert.Equal("TitleScreen", game.State);

                game.Tap(200, 420);
                // With no taps at all, the level also ends on the plain scoreboard.
                game.EndLevel(0, 0);
                Assert.Equal("Scoreboard", game.State);
                game.Tap(200, 420);
                Assert.Equal("Gameplay", game.State);
                Assert.Equal(0, game.Player.Score);
                // Replaying from the scoreboard starts over with score 0 and a 30-second clock.
                Assert.Equal(30, game.Read<int>("timeRemaining"));
            }
        }

        [Fact]
        public void EightyPercentLeadsToAFasterLevelWithOneMorePiece()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                // 4 hits out of 5 is exactly 80 percent, which is enough to go on.
                game.EndLevel(4, 1);
                Assert.Equal("NewLevelScoreboard", game.State);
                var score = game.Player.Score;

                game.Tap(600, 420);
                Assert.Equal("Gameplay", game.State);
                Assert.Equal(2, game.Read<int>("currentLevel"));
                Assert.Equal(3, game.Read<int>("allowedPieces"));
                Assert.Equal(3750f, game.Read<float>("timePerPiece"));
                Assert.Equal(875f, game.Read<float>("timeBetweenPieces"));
                // A new level keeps the score but resets the level's hit count.
                Assert.Equal(score, game.Player.Score);
                Assert.Equal(0, game.Player.CurrentLevelHits);

                // The board's 15 cells bound the pieces from level 15 on; from level 18 pieces no
                // longer expire, so the board fills up and play goes on.
                for (var level = 3; level <= 18; level++)
                {
                    // 40 hits out of 41 is about 98 percent, so each pass goes on to the next
                    // level.
                    game.EndLevel(40, 1);
                    game.Tap(600, 420);
                }
                Assert.Equal(18, game.Read<int>("currentLevel"));
                Assert.Equal(15, game.Read<int>("allowedPieces"));
                // With no expiry, 20 frames are expected to fill all 15 cells.
                game.Frames(20);
                Assert.Equal(15, game.Pieces().Count);
            }
        }

        /// <summary>
        /// Plays a level with no taps to reach the scoreboard, sets the score, and feeds the typed
        /// name through console input before tapping (600, 420) to submit. It then waits up to 300
        /// frames for the title screen, so a submission that never finishes cannot loop forever.
        /// </summary>
        static void Submit(PlayedGame game, string typed, int score)
        {
            game.Tap(200, 420);
            game.EndLevel(0, 0);
            game.Player.Score = score;
            System.Console.SetIn(new StringReader(typed));
            game.Tap(600, 420);
            for (var i = 0; i < 300 && game.State != "TitleScreen"; i++)
                game.Frames(1);
        }

        [Fact]
        public void SubmittedScoresAreSavedOnePerNameWithItsBest()
        {
            using (var game = new PlayedGame())
            {
                Submit(game, "", 40);
                // With nothing typed, not even a newline, the test expects the game to stay on the
                // scoreboard.
                Assert.Equal("Scoreboard", game.State);
                game.Tap(50, 30);

                Submit(game, "\n", 40);
                Submit(game, "Shit\n", 10);
                Submit(game, "A name that is much too long\n", 7);
                Submit(game, "\n", 30);
                // An empty name is saved as "Player One", and its scores of 40, 30 and 50 must
                // leave a single entry holding the best, 50.
                Submit(game, "\n", 50);
            }

            var saved = SaveSettings.Load().highScores.OrderByDescending(hs => hs.Score).ToList();
            // The listed word is masked and the long name is shortened to the form shown.
            Assert.Equal(new[] { "Player One", "****", "A name that is much too" },
                         saved.Select(hs => hs.Name));
            Assert.Equal(new[] { 50, 10, 7 }, saved.Select(hs => hs.Score));
        }

        static void SaveScores(int count)
        {
            var settings = new SaveSettings();
            for (var i = 1; i <= count; i++)
                settings.highScores.Add(new HighScore { Name = "P" + i, Score = (i * 7) % 13 });
            settings.Save();
        }

        [Fact]
        public void HighScoresShowTheBestTenAndScrollPastFour()
        {
            SaveScores(12);
            using (var game = new PlayedGame())
            {
                game.Tap(600, 420);
                var shown = game.Read<List<HighScore>>("sortedScores").Select(hs => hs.Score).ToList();
                Assert.Equal(shown.OrderByDescending(score => score), shown);
                // Ten rows of 30 + 92 units each after a start of 100 give 1320; only the best ten
                // of the twelve scores are laid out.
                Assert.Equal(100 + 10 * (30 + 92), game.Read<int>("oldScoreY"));
                game.Drag(400, 400, -150);
                Assert.True(game.Read<int>("highScoreDragY") < 0);
            }

            SaveScores(4);
            using (var game = new PlayedGame())
            {
                game.Tap(600, 420);
                game.Drag(400, 400, -150);
                // Four scores fit on the screen, so dragging must not scroll the list.
                Assert.Equal(0, game.Read<int>("highScoreDragY"));
            }
        }

        [Fact]
        public void HowToPlayScrollsWithMomentum()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(400, 420);
                game.Drag(400, 400, -200);
                var top = game.Read<Microsoft.Xna.Framework.Rectangle>("screenHowToPlayRectangle").Y;
                Assert.True(top < 0);
                game.Frames(5);
                // The test expects the page to keep moving after the finger lifts, so five more
                // frames carry it further up.
                Assert.True(game.Read<Microsoft.Xna.Framework.Rectangle>("screenHowToPlayRectangle").Y < top);
                game.Tap(50, 30);
                Assert.Equal("TitleScreen", game.State);
            }
        }

        [Fact]
        public void SleepFreezesTheGameAndWakeReloadsWhatWasUnloaded()
        {
            using (var game = new PlayedGame())
            {
                game.Tap(200, 420);
                var time = game.Read<int>("timeRemaining");
                // Sleeping without unloading must freeze the clock, and one second after waking it
                // drops by exactly 1.
                game.SleepGame(false);
                game.Seconds(3);
                Assert.Equal(time, game.Read<int>("timeRemaining"));
                game.WakeGame();
                game.Seconds(1);
                Assert.Equal(time - 1, game.Read<int>("timeRemaining"));

                var texture = game.Read<Texture2D>("backButton");
                game.SleepGame(true);
                // Sleeping with unloading disposes textures, and waking must load fresh ones that
                // the back button can use again.
                Assert.True(texture.IsDisposed);
                game.WakeGame();
                Assert.False(game.Read<Texture2D>("backButton").IsDisposed);
                game.Tap(50, 30);
                Assert.Equal("GameplayPaused", game.State);
            }
        }
    }
}
