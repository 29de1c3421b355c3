/*
 * Runs a touch-driven tap game as an XNA Game, with a GameStates state machine that decides, in
 * Update, which input handler runs and, in Draw, which screen is drawn. During Gameplay, pieces
 * spawn at random empty GameBoard cells on a timer, and each counts down its own lifetime. A piece
 * is cleared when it expires or is tapped, and hits, misses, combo bonuses and floating score
 * texts are tracked on Player and the flyTexts queue. When the round's seconds run out,
 * CheckNewLevel routes to a next-level scoreboard or a final one; from the final one a name can be
 * typed on the on-screen keyboard and stored in the SaveSettings high scores. Everything is laid
 * out in fixed base units and drawn through the SpriteScale matrix, and touches are tested with
 * the ScaledContains extension, which gets the same scale factors through Extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using WindowsPhoneGame1;
using System.IO.IsolatedStorage;

namespace LeapFrog
{
    /// <summary>
    /// Owns all screens, assets and game state. Update and Draw both switch on gameState, so a
    /// state change made by a handler takes effect in that frame's Draw.
    /// </summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Every value has its own branch in Update. Draw shares one branch between Gameplay and
        /// GameplayPaused, so the frozen board stays visible under the pause overlay.
        /// </summary>
        private enum GameStates
        {
            TitleScreen,
            Instructions,
            Gameplay,
            Scoreboard,
            NewLevelScoreboard,
            HighScores,
            GameplayPaused
        };

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        Texture2D logoTexture;
        /// <summary>
        /// Loaded once in Initialize; GetName changes its highScores list and then calls Save to
        /// persist it.
        /// </summary>
        SaveSettings saveSettings;

        #region ScreenRectangles
        
        Texture2D backgroundPeanut;
        /// <summary>
        /// In base units, not window pixels; SpriteScale stretches it to cover the whole viewport.
        /// </summary>
        Rectangle fullScreenRectangle;

        Texture2D backButton;
        /// <summary>
        /// Shared by the title, instructions, high scores, new-level, gameplay and pause handlers,
        /// and drawn at the same place on each of those screens.
        /// </summary>
        Rectangle backButtonRectangle;

        Texture2D backgroundTitleScreen;
        Texture2D textNewGame;
        Rectangle textNewGameRectangle;
        Texture2D textHowToPlay;
        Rectangle textHowToPlayRectangle;
        Texture2D textHighScores;
        Rectangle textHighScoresRectangle;

        Texture2D screenHowToPlay;
        Texture2D screenHowToPlay2;
        /// <summary>
        /// The two instruction pages are stacked vertically, and Update moves both Y values
        /// together while the page is dragged or flung.
        /// </summary>
        Rectangle screenHowToPlayRectangle;
        Rectangle screenHowToPlayRectangle2;

        Texture2D orangeHorizontalDivider;

        Texture2D textNextLevel;
        Rectangle textNextLevelRectangle;

        #endregion

        #region GameplayElements
        Texture2D backgroundGameplay;
        Texture2D objectCactus;
        Texture2D objectBucket;
        Texture2D objectArmadillo;
        Texture2D objectEmpty;
        /// <summary>
        /// Created in code as a 1x1 texture rather than loaded from Content, so LoadContent
        /// disposes the previous one before making a new one.
        /// </summary>
        Texture2D alphaTexture;
        Texture2D textPaused;
        Texture2D textMainMenu;
        Texture2D textContinue;

        Texture2D backgroundScoreboard;
        Rectangle backgroundScoreboardRectangle;
        Texture2D textSubmitScore;
        Rectangle textSubmitScoreRectangle;
        /// <summary>
        /// Same placement as the title screen's New Game button, kept separately for the scoreboard
        /// screen.
        /// </summary>
        Rectangle textNewGameScoreboardRectangle;
        #endregion

        #region Fonts
        SpriteFont fontRegulators33;
        SpriteFont fontCopse;
        SpriteFont fontSmokum;
        #endregion

        #region Sounds
        private SoundEffect soundEffectCactusHit;
        private SoundEffect soundEffectArmadilloHit;
        private SoundEffect soundEffectBucketHit;
        private SoundEffect soundEffectMissedShot;

        private Song songCarnivalLoop;
        #endregion

        #region VariablesAndStuff
        /// <summary>
        /// Starts as TitleScreen, the enum's first member and so the field's default value.
        /// </summary>
        GameStates gameState;

        GameBoard gameBoard;
        Player player;

        /// <summary>
        /// Seconds left in the round; Update takes off one for each 1000 ms it accumulates, and
        /// CheckNewLevel runs when it reaches zero.
        /// </summary>
        int timeRemaining = GameSettings.SecondsPerRound;
        /// <summary>
        /// Lifetime handed to each new FlyText; StartNewLevel shrinks it as levels rise.
        /// </summary>
        int displayFlyTextsFor = 30;
        /// <summary>
        /// Consecutive target hits; an Armadillo tap resets it, and so does reaching ComboThreshold
        /// after the bonus is paid.
        /// </summary>
        int comboCounter;

        /// <summary>
        /// Hit-testing and drawing both use this spacing, so taps line up with the drawn cells.
        /// </summary>
        public const int pieceOffsetX = 135;
        /// <summary>
        /// Indexed by board row for every y below GameBoardHeight, so the board can have at most
        /// three rows.
        /// </summary>
        public int[] rowPositionsY = new int[] { 120, 225, 329 };
        /// <summary>
        /// Scratch origin reused across Draw calls; half a measured string size centres text on its
        /// position.
        /// </summary>
        Vector2 centeredText;
        Vector2 rightAlignedText;
        Vector2 timePosition = new Vector2(GameSettings.TimePositionX, GameSettings.TimePositionY);
        Vector2 scoreBoardScorePosition = new Vector2(GameSettings.ScoreboardScoreX, GameSettings.ScoreboardScoreY);
        Vector2 scoreBoardHitsPosition = new Vector2(GameSettings.ScoreboardHitsX, GameSettings.ScoreboardHitsY);
        Vector2 scoreBoardMissesPosition = new Vector2(GameSettings.ScoreboardMissesX, GameSettings.ScoreboardMissesY);
        Vector2 highScoresTitlePosition = new Vector2(GameSettings.HighScoresTitlePositionX, GameSettings.HighScoresTitlePositionY);
        Vector2 backButtonPosition = new Vector2(GameSettings.BackButtonX, GameSettings.BackButtonY);

        /// <summary>
        /// Picks the cell for each spawn attempt.
        /// </summary>
        Random rand = new Random();
        /// <summary>
        /// FlyTexts are enqueued on scoring taps and removed from the front by UpdateFlyTexts once
        /// they report completion.
        /// </summary>
        Queue<FlyText> flyTexts = new Queue<FlyText>();

        /// <summary>
        /// Accumulates frame time toward the next one-second tick of timeRemaining.
        /// </summary>
        float milliseconds;

        int currentLevel;
        /// <summary>
        /// How long, in ms, a newly spawned piece stays before expiring: 4000 at level 1, then 250
        /// less for each later level.
        /// </summary>
        float timePerPiece;
        /// <summary>
        /// Spawn interval in ms: 1000 at level 1, then 125 less for each later level.
        /// </summary>
        float timeBetweenPieces;
        float generatePieceTimer;
        /// <summary>
        /// Cap on pieces on the board at once: 2 at level 1, rising by one per level up to 15.
        /// </summary>
        int allowedPieces;
        /// <summary>
        /// Count of occupied cells; a spawn increments it and RemovePiece decrements it, so it must
        /// track the board exactly.
        /// </summary>
        int currentPieces;

        /// <summary>
        /// While false, Update and Draw return at once; SleepGame, WakeGame and the title back
        /// button change it.
        /// </summary>
        bool isRunning = true;

        Color textColor = new Color(255, 204, 0);
        Color highScoreColor = new Color(124, 0, 0);

        /// <summary>
        /// Set while any finger is down; menu screens act only on the first frame of a press and
        /// wait for every finger to lift before acting again.
        /// </summary>
        private bool touching;

        /// <summary>
        /// Top-left position of the running score during gameplay, in base units.
        /// </summary>
        Vector2 scoreVector = new Vector2(80, 8);
        /// <summary>
        /// Vertical offset added to every high-score row; kept at zero or below, so the list can
        /// only be pulled up.
        /// </summary>
        int highScoreDragY;
        int instructionsDragY;
        /// <summary>
        /// Draw records the bottom Y of the last drawn high-score row here.
        /// </summary>
        int oldScoreY;
        /// <summary>
        /// Written by the keyboard callback that HandleScoreboardTouch passes to Guide; Update
        /// swaps it back to null so each result is handled exactly once.
        /// </summary>
        IAsyncResult typedName;

        /// <summary>
        /// Raised with a null sender by the title screen back button just before Exit.
        /// </summary>
        public event EventHandler GameExit;
        #endregion

        /// <summary>
        /// Lets outside code check or set isRunning directly; SleepGame and WakeGame also manage
        /// content.
        /// </summary>
        public bool IsRunning
        {
            get { return isRunning; }
            set { isRunning = value; }
        }

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // 333333 ticks of 100 ns is about 33.3 ms, so Update is called about 30 times per
            // second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            graphics.IsFullScreen = true;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
        }

        /// <summary>
        /// base.Initialize is called last because XNA runs LoadContent from it, so saveSettings,
        /// gameBoard and player already exist at that point.
        /// </summary>
        protected override void Initialize()
        {
            saveSettings = SaveSettings.Load();

            // Vertical drag gestures start enabled; NewGame turns gestures off, and the title
            // handlers turn them back on for the scrolling screens.
            TouchPanel.EnabledGestures = GestureType.VerticalDrag;
            gameBoard = new GameBoard();

            player = new Player();

            MediaPlayer.Volume = .5f;
            
            base.Initialize();
        }

        /// <summary>
        /// Stops Update and Draw; when unloadContent is true it also empties the ContentManager and
        /// clears contentLoaded, so that WakeGame knows to reload.
        /// </summary>
        public void SleepGame(bool unloadContent)
        {
            isRunning = false;
            if (unloadContent)
            {
                Content.Unload();
                contentLoaded = false;
            }
        }

        /// <summary>
        /// Reloads assets only if SleepGame dropped them, then resumes Update and Draw.
        /// </summary>
        public void WakeGame()
        {
            if (!contentLoaded)
                LoadContent();
            isRunning = true;
        }

        /// <summary>
        /// Base resolution from GameSettings; every rectangle and position in this class is in
        /// these units.
        /// </summary>
        int baseWidth;
        int baseHeight;
        int yOffset;
        int xOffset;

        /// <summary>
        /// Window size divided by base size; multiplies base units into window pixels.
        /// </summary>
        float screenScaleX;
        float screenScaleY;

        /// <summary>
        /// Inverse of the screen scale, turning window pixels back into base units. For example, a
        /// window twice the base width gives screenScaleX 2 and touchScaleX 0.5.
        /// </summary>
        float touchScaleY;
        float touchScaleX;

        /// <summary>
        /// Passed to every spriteBatch.Begin, so all drawing can use base-unit coordinates.
        /// </summary>
        Matrix SpriteScale;

        /// <summary>
        /// May run more than once, because WakeGame calls it after SleepGame unloads content. For
        /// that reason it disposes the previous spriteBatch and alphaTexture and recomputes the
        /// scale factors from the current viewport before loading assets and laying out button
        /// rectangles.
        /// </summary>
        protected override void LoadContent()
        {
            baseWidth = GameSettings.BaseWidth;
            baseHeight = GameSettings.BaseHeight;

            xOffset = GameSettings.GenericOffsetX;
            yOffset = GameSettings.GenericOffsetY;

            var windowWidth = this.GraphicsDevice.Viewport.Width;
            var windowHeight = GraphicsDevice.Viewport.Height;

            // Integer halves of the base size; button layouts centre on these.
            var centerX = baseWidth / 2;
            var centerY = baseHeight / 2;

            screenScaleX = (float)windowWidth / baseWidth;
            screenScaleY = (float)windowHeight / baseHeight;

            touchScaleX = (float)baseWidth / windowWidth;
            touchScaleY = (float)baseHeight / windowHeight;

            // Static copies read by the ScaledContains extension, so they must be set before any
            // touch is tested.
            Extensions.screenScaleX = screenScaleX;
            Extensions.screenScaleY = screenScaleY;

            SpriteScale = Matrix.CreateScale(screenScaleX, screenScaleY, 1);

            // Avoids leaking the old batch when LoadContent runs again.
            if (spriteBatch != null)
                spriteBatch.Dispose();
            spriteBatch = new SpriteBatch(GraphicsDevice);

            backgroundPeanut = Content.Load<Texture2D>("Textures\\backgroundPeanut");
            fullScreenRectangle = new Rectangle(0, 0, baseWidth, baseHeight);

            backButton = Content.Load<Texture2D>("Textures\\backButton");
            backButtonRectangle = new Rectangle(GameSettings.BackButtonX, GameSettings.BackButtonY, backButton.Width, backButton.Height);

            backgroundTitleScreen = Content.Load<Texture2D>("Textures\\backgroundTitleScreen");
            textNewGame = Content.Load<Texture2D>("Textures\\textNewGame");
            // Three title buttons share yOffset: New Game sits xOffset left of centre, How To Play
            // is centred and High Scores sits xOffset right. If baseWidth were 800 and the texture
            // 200 wide, New Game's X would be 300 minus xOffset.
            textNewGameRectangle = new Rectangle((centerX - textNewGame.Width / 2) - xOffset, yOffset, textNewGame.Width, textNewGame.Height);
            textHowToPlay = Content.Load<Texture2D>("Textures\\textHowToPlay");
            textHowToPlayRectangle = new Rectangle(centerX - textHowToPlay.Width / 2, yOffset, textHowToPlay.Width, textHowToPlay.Height);
            textHighScores = Content.Load<Texture2D>("Textures\\textHighScores");
            textHighScoresRectangle = new Rectangle((centerX - textHighScores.Width / 2) + xOffset, yOffset, textHighScores.Width, textHighScores.Height);

            screenHowToPlay = Content.Load<Texture2D>("Textures\\screenHowToPlay1");
            screenHowToPlayRectangle = new Rectangle(GameSettings.InstructionsOffsetX, 0, screenHowToPlay.Width, screenHowToPlay.Height);
            screenHowToPlay2 = Content.Load<Texture2D>("Textures\\screenHowToPlay2");
            // The second page starts right below the first, at the first page's height.
            screenHowToPlayRectangle2 = new Rectangle(GameSettings.InstructionsOffsetX, screenHowToPlay.Height, 
                                                      screenHowToPlay2.Width, 
                                                      screenHowToPlay2.Height);
            // Combined height of both pages, used as the scroll limit when dragging upward.
            instructionsViewHeight = (screenHowToPlayRectangle.Height + screenHowToPlayRectangle2.Height);

            orangeHorizontalDivider = Content.Load<Texture2D>("Textures\\orangeHorizontalDivider");
            textNextLevel = Content.Load<Texture2D>("Textures\\textNextLevel");
            textNextLevelRectangle = new Rectangle((centerX - textNextLevel.Width / 2) + xOffset, yOffset, textNextLevel.Width, textNextLevel.Height);

            backgroundGameplay = Content.Load<Texture2D>("Textures\\backgroundGamePlay");
            objectCactus = Content.Load<Texture2D>("Textures\\objectCactus");
            objectBucket = Content.Load<Texture2D>("Textures\\objectBucket");
            objectArmadillo = Content.Load<Texture2D>("Textures\\objectArmadillo");
            objectEmpty = Content.Load<Texture2D>("Textures\\emptySquare");
            if (alphaTexture != null)
                alphaTexture.Dispose();
            // A single pixel of black at alpha 75 out of 255, stretched over the screen as a
            // translucent pause overlay.
            alphaTexture = new Texture2D(GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            alphaTexture.SetData(new[] { new Color(0, 0, 0, 75) });
            textPaused = Content.Load<Texture2D>("Textures\\textPaused");
            textMainMenu = Content.Load<Texture2D>("Textures\\textMainMenu");
            textContinue = Content.Load<Texture2D>("Textures\\textContinue");

            backgroundScoreboard = Content.Load<Texture2D>("Textures\\backgroundScoreboard");
            backgroundScoreboardRectangle = new Rectangle(centerX - backgroundScoreboard.Width / 2, 20, backgroundScoreboard.Width, backgroundScoreboard.Height);
            textSubmitScore = Content.Load<Texture2D>("Textures\\textSubmitScore");
            textSubmitScoreRectangle = new Rectangle((centerX - textSubmitScore.Width / 2) + xOffset, yOffset, textSubmitScore.Width, textSubmitScore.Height);
            // Uses the same formula as textNewGameRectangle, so New Game appears in the same spot
            // on the title and scoreboard screens.
            textNewGameScoreboardRectangle = new Rectangle((centerX - textNewGame.Width / 2) - xOffset, yOffset, textNewGame.Width, textNewGame.Height);

            fontRegulators33 = Content.Load<SpriteFont>("Fonts\\Regulators33");
            fontCopse = Content.Load<SpriteFont>("Fonts\\Copse");
            fontSmokum = Content.Load<SpriteFont>("Fonts\\Smokum");

            soundEffectArmadilloHit = Content.Load<SoundEffect>("Audio\\ArmadilloHit");
            soundEffectBucketHit = Content.Load<SoundEffect>("Audio\\BucketHit");
            soundEffectCactusHit = Content.Load<SoundEffect>("Audio\\CactusHit");
            soundEffectMissedShot = Content.Load<SoundEffect>("Audio\\MissedShot");

            songCarnivalLoop = Content.Load<Song>("Audio\\CarnivalCountryLoop");

            // Lets WakeGame skip reloading when nothing was unloaded.
            contentLoaded = true;
        }

        protected override void UnloadContent() { }


        /// <summary>
        /// Resets every level and player counter to level-1 values, replaces the board, and clears
        /// leftover fly texts before switching to Gameplay. Gestures are turned off because
        /// gameplay reads raw touches and never drains the gesture queue.
        /// </summary>
        private void NewGame()
        {
            TouchPanel.EnabledGestures = GestureType.None;
            
            currentLevel = 1;
            displayFlyTextsFor = 30;
            timeRemaining = GameSettings.SecondsPerRound;

            // Level-1 timing: a piece lives 4 s and a spawn is attempted every 1 s.
            timePerPiece = 4000;
            timeBetweenPieces = 1000;
            generatePieceTimer = 0;

            allowedPieces = 2;
            currentPieces = 0;

            player.Score = 0;
            player.CurrentLevelHits = 0;
            player.CurrentLevelMisses = 0;
            player.TotalHits = 0;
            player.TotalMisses = 0;
            comboCounter = 0;

            flyTexts.Clear();
            gameBoard = new GameBoard();
            gameState = GameStates.Gameplay;
            MediaPlayer.Play(songCarnivalLoop);
        }

        /// <summary>
        /// Accuracy is hits divided by all attempts in this level. With 6 hits and 2 misses it is
        /// 0.75, so 75 is compared with NewLevelThreshold. With no hits the value is -1, giving
        /// -100, which is below any non-negative threshold.
        /// </summary>
        private void CheckNewLevel()
        {
            var accuracy = player.CurrentLevelHits > 0 ?
                player.CurrentLevelHits / (float)(player.CurrentLevelHits + player.CurrentLevelMisses) : -1;

            if ((accuracy * 100) >= GameSettings.NewLevelThreshold)
                gameState = GameStates.NewLevelScoreboard;
            else
                gameState = GameStates.Scoreboard;
        }

        /// <summary>
        /// Advances a level without touching Score, TotalHits or TotalMisses, so the final
        /// scoreboard shows totals for the whole game while level counters start again from zero.
        /// </summary>
        private void StartNewLevel()
        {
            currentLevel++;
            // Level 2 gives 34 - 8 = 26 frames; from level 6 on the value stays at the floor of
            // 10.
            displayFlyTextsFor = Math.Max(10, 34 - (4 * currentLevel));
            timeRemaining = GameSettings.SecondsPerRound;
            currentPieces = 0;
            timePerPiece -= 250;
            timeBetweenPieces -= 125;
            // Capped at 15, the number of board cells, so the spawn loop in Update can always find
            // an empty one.
            allowedPieces = Math.Min(allowedPieces + 1, 15);
            player.CurrentLevelHits = 0;
            player.CurrentLevelMisses = 0;
            gameBoard = new GameBoard();

            gameState = GameStates.Gameplay;

            flyTexts.Clear();

            // Stopping first makes the loop start again from the beginning for the new level.
            MediaPlayer.Stop();
            MediaPlayer.Play(songCarnivalLoop);
        }


        /// <summary>
        /// Runs only while isRunning. It first takes in any typed name, then lets the hardware Back
        /// button exit, and then runs exactly one branch chosen by gameState. Handlers may change
        /// gameState, but the new state's branch runs on the next frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            if (!isRunning)
                return;


            // A name typed on the keyboard is taken in here, on the game's own thread.
            var typed = System.Threading.Interlocked.Exchange(ref typedName, null);
            if (typed != null)
                GetName(typed);

            // Exits the game from any state, not only from the title screen.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back ==
                ButtonState.Pressed)
                Exit();

            if (gameState == GameStates.TitleScreen)
            {
                TouchCollection touchCollection = TouchPanel.GetState();
                // Only the first touch of a fresh press is used; touching blocks further actions
                // until no fingers remain.
                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleTitleScreenTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }
            }
            else if (gameState == GameStates.Instructions)
            {
                // y is the top of the first page and height is the bottom of the second, both in
                // base units, and they are checked against the viewport height.
                var y = screenHowToPlayRectangle.Y;
                var height = screenHowToPlayRectangle.Y + screenHowToPlayRectangle.Height +
                             screenHowToPlayRectangle2.Height;
                var groundLevel = GraphicsDevice.Viewport.Height;

                // ignore all gestures except up/down drag
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample gesture = TouchPanel.ReadGesture();

                    if (gesture.GestureType == GestureType.VerticalDrag)
                    {
                        touching = true;
                        var change = (int)gesture.Delta.Y;

                        // A drag is applied only if, after the change, the top stays above 0 and
                        // the bottom stays below the screen's bottom edge; otherwise the whole
                        // delta is dropped. For example, with y at -10 a drag of +15 would give 5,
                        // so it is ignored.
                        if (y + change < 0 && height+change > groundLevel)
                        {
                            if (change > 0)
                            {
                                // A downward drag is clamped so the first page never goes below 0
                                // and the second never goes below the first page's height.
                                screenHowToPlayRectangle.Y = Math.Min(screenHowToPlayRectangle.Y + change, 0);
                                screenHowToPlayRectangle2.Y = Math.Min(screenHowToPlayRectangle2.Y + change, screenHowToPlayRectangle.Height);
                            }
                            else
                            {
                                // An upward drag is clamped so the first page's top never goes
                                // above viewport height minus both pages' height, and the second
                                // page's top never goes above viewport height minus its own
                                // height.
                                screenHowToPlayRectangle.Y = Math.Max(screenHowToPlayRectangle.Y + change, 
                                                                      GraphicsDevice.Viewport.Height - instructionsViewHeight);

                                screenHowToPlayRectangle2.Y = Math.Max(screenHowToPlayRectangle2.Y + change, 
                                                                       GraphicsDevice.Viewport.Height - screenHowToPlayRectangle2.Height);
                            }
                            instructionsDragY += change;
                            // Remembers the direction so a fling continues the same way after
                            // release.
                            scrollUp = change > 0;
                            // Fast drags build fling speed: a 10-unit drag adds 7. Any slower drag
                            // of under 4 units cancels the fling.
                            if (Math.Abs(change) >= 4)
                                instructionsVelocity += 0.7f*Math.Abs(change);
                            else
                                instructionsVelocity = 0;
                        }
                    }
                }

                TouchCollection touchCollection = TouchPanel.GetState();

                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    // A new press stops any fling already under way.
                    instructionsVelocity = 0f;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleInstructionsTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                    // With no fingers down the fling moves both pages by max(int(v * 0.2), 1) per
                    // frame and slows by the same amount. With v = 14 the step is 2 and v drops to
                    // 12. When the step reaches 1, v is set to scrollBoundsMin with no move, and a
                    // step that would cross a bound also stops the fling.
                    if (instructionsVelocity > 0f)
                    {
                        var distribution = Math.Max((int) (instructionsVelocity*.2), 1);
                        var change = (scrollUp) ? distribution : distribution*-1;

                        if (y + change < 0 && height + change > groundLevel)
                        {
                            if (distribution > 1)
                            {
                                instructionsVelocity = Math.Max(scrollBoundsMin, instructionsVelocity - distribution);
                                screenHowToPlayRectangle.Y += change;
                                screenHowToPlayRectangle2.Y += change;
                            }
                            else
                            {
                                instructionsVelocity = scrollBoundsMin;
                            }
                        }
                        else
                        {
                            instructionsVelocity = scrollBoundsMin;
                        }
                    }
                }
            }
            else if (gameState == GameStates.HighScores)
            {
                // sortedScores is always set by HandleTitleScreenTouch before this state is
                // entered, so it is never null here.
                TouchCollection touchCollection = TouchPanel.GetState();

                // only allow drag if there is twice the height of view of scores
                if (sortedScores.Count > 4)
                {
                    // ignore all gestures except up/down drag
                    while (TouchPanel.IsGestureAvailable)
                    {
                        var gesture = TouchPanel.ReadGesture();
                        if (gesture.GestureType == GestureType.VerticalDrag)
                        {
                            touching = true;
                            var change = (int) gesture.Delta.Y;
                            // The drag is clamped so the list can't move below its start. Past
                            // maxDrag it snaps back to exactly one screen height up.
                            highScoreDragY += change;
                            // The limit is the viewport height times Count % 4, at least 1. With 6
                            // scores it is two screens; with 8 scores, 8 % 4 is 0, so the limit is
                            // one screen.
                            var maxDrag = -GraphicsDevice.Viewport.Height*Math.Max(1, (sortedScores.Count%4));
                            if (highScoreDragY > 0)
                                highScoreDragY = 0;
                            else if (highScoreDragY < maxDrag)
                                highScoreDragY = -GraphicsDevice.Viewport.Height;
                        }
                    }
                }


                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleHighScoresTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }
            }
            else if (gameState == GameStates.Scoreboard)
            {
                // Runs every frame on this screen, so the music stays stopped even if something
                // starts it again.
                if (MediaPlayer.State == MediaState.Playing)
                {
                    MediaPlayer.Stop();
                }

                TouchCollection touchCollection = TouchPanel.GetState();
                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleScoreboardTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }
            } 
            else if (gameState == GameStates.NewLevelScoreboard)
            {
                if (MediaPlayer.State == MediaState.Playing)
                {
                    MediaPlayer.Stop();
                }

                TouchCollection touchCollection = TouchPanel.GetState();
                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleNewLevelScoreboardTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }
            } 
            else if (gameState == GameStates.GameplayPaused)
            {
                TouchCollection touchCollection = TouchPanel.GetState();
                if (!touching && touchCollection.Count > 0)
                {
                    touching = true;
                    TouchLocation touch = touchCollection.First();
                    if (touch.State == TouchLocationState.Pressed ||
                        touch.State == TouchLocationState.Moved)
                    {
                        HandleGamePlayPausedTouch(touch);
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }
            }
            else if (gameState == GameStates.Gameplay)
            {
                // Restarts the music when it is stopped, which happens after resuming from pause,
                // because HandleGamePlayTouch stops it when pausing.
                if (MediaPlayer.State == MediaState.Stopped)
                {
                    MediaPlayer.Play(songCarnivalLoop);
                }

                // The timer resets to zero on the frame it passes timeBetweenPieces, and the spawn
                // check below looks for exactly zero, so a spawn is tried only on that frame. At
                // about 33.3 ms per frame and a 1000 ms interval, that is every 31st frame. If the
                // board is full then, the chance is lost until the next interval.
                generatePieceTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (generatePieceTimer > timeBetweenPieces)
                {
                    generatePieceTimer = 0f;
                }

                if (generatePieceTimer == 0 && currentPieces < allowedPieces)
                {
                    var generated = false;
                    // This retries random cells until an empty one is found. StartNewLevel keeps
                    // allowedPieces at most the 15 cells, so an empty one is always left here.
                    while (!generated)
                    {
                        // The upper bounds are exclusive, so x and y always fall inside the board.
                        var x = rand.Next(0, GameSettings.GameBoardWidth);
                        var y = rand.Next(0, GameSettings.GameBoardHeight);

                        var currentSquare = gameBoard.GetSquare(x, y);

                        if (currentSquare == "Empty")
                        {
                            gameBoard.RandomPiece(x, y);
                            // Each new piece gets the level's current lifetime, so pieces spawned
                            // after a level change count down faster.
                            gameBoard.GetGamePiece(x, y).TimeRemaining = timePerPiece;
                            generated = true;
                            currentPieces++;
                        }
                    }
                }

                // Counts down every occupied cell. When one expires, a Bucket or Cactus left
                // untapped costs a miss and one point, while an Armadillo left alone costs
                // nothing. Either way the cell is emptied.
                for (var x = 0; x < GameSettings.GameBoardWidth; x++)
                {
                    for (var y = 0; y < GameSettings.GameBoardHeight; y++)
                    {
                        GamePiece current = gameBoard.GetGamePiece(x, y);
                        if (current.PieceType != "Empty" && current.TimeRemaining >= 0)
                        {
                            current.TimeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                            if (current.TimeRemaining <= 0)
                            {
                                switch (current.PieceType)
                                {
                                    case "Bucket":
                                        player.CurrentLevelMisses += 1;
                                        player.TotalMisses += 1;
                                        player.Score -= 1;
                                        break;
                                    case "Cactus":
                                        player.CurrentLevelMisses += 1;
                                        player.TotalMisses += 1;
                                        player.Score -= 1;
                                        break;
                                }
                                RemovePiece(current);
                            }
                        }
                    }
                }
                
                // Unlike the menus, gameplay has no touching guard: every Pressed or Moved touch
                // is hit-tested each frame, so several fingers count at once.
                TouchCollection touchCollection = TouchPanel.GetState();
                if (touchCollection.Count > 0)
                {
                    touching = true;
                    foreach (var touch in touchCollection)
                    {
                        if (touch.State == TouchLocationState.Pressed ||
                            touch.State == TouchLocationState.Moved)
                        {
                            // Only a fresh press may play the miss sound, so a finger held or
                            // sliding over empty cells doesn't repeat it each frame.
                            HandleGamePlayTouch(touch, touch.State != TouchLocationState.Moved);
                        }
                    }
                }
                else if (touchCollection.Count == 0)
                {
                    touching = false;
                }

                // Resetting to zero drops any leftover over 1000 ms, so a second can last slightly
                // longer than 1000 ms of game time.
                milliseconds += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (milliseconds >= 1000)
                {
                    timeRemaining--;
                    milliseconds = 0;
                    // CheckNewLevel changes gameState, but fly texts still update for the rest of
                    // this frame.
                    if (timeRemaining <= 0)
                    {
                        CheckNewLevel();
                    }
                }

                UpdateFlyTexts();
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Empties the cell in place through the board's own GamePiece and lowers the piece count.
        /// Callers pass only occupied pieces, so currentPieces stays equal to the number of
        /// non-empty cells.
        /// </summary>
        private void RemovePiece(GamePiece gamePiece)
        {
            gamePiece.SetPiece("Empty");

            currentPieces--;
        }

        /// <summary>
        /// Calls Update on each FlyText and counts those that report completion, then dequeues that
        /// many from the front of the queue.
        /// </summary>
        private void UpdateFlyTexts()
        {
            //Update the FlyText objects and remove the completed
            var numDequeuesNeeded = 0;
            foreach (FlyText fText in flyTexts)
            {
                fText.Update();
                if (fText.IsCompleted)
                    numDequeuesNeeded++;
            }
            for (var i = 0; i < numDequeuesNeeded; i++)
            {
                flyTexts.Dequeue();
            }
        }

        /// <summary>
        /// Checks the buttons in order and acts on the first one that contains the touch. The back
        /// button ends the game, raising GameExit before Exit; the other buttons open their
        /// screens.
        /// </summary>
        private void HandleTitleScreenTouch(TouchLocation touch)
        {
            Vector2 pos = touch.Position;
            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                
                isRunning = false;
                if (GameExit != null)
                    GameExit(null, EventArgs.Empty);

                Exit();
        
            }
            else if (textNewGameRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                NewGame();
            }
            else if (textHowToPlayRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                // Instructions need drag gestures, which NewGame turns off.
                TouchPanel.EnabledGestures = GestureType.VerticalDrag;

                instructionsDragY = 0;
                gameState = GameStates.Instructions;
            }
            else if (textHighScoresRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                TouchPanel.EnabledGestures = GestureType.VerticalDrag;
                highScoreDragY = 0;
                // Takes a snapshot sorted by score, highest first; HighScores reads this list in
                // both Update and Draw.
                sortedScores = saveSettings.highScores.OrderByDescending(x => x.Score).ToList();
                gameState = GameStates.HighScores;
            }
        }

        private void HandleScoreboardTouch(TouchLocation touch)
        {
            Vector2 pos = touch.Position;
            if (textNewGameScoreboardRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                NewGame();
            }

            // These checks are not exclusive, so one tap is tested against every button. The
            // keyboard's answer arrives asynchronously and is handed to GetName in the next Update.
            if (textSubmitScoreRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                // The player's current name is the default text. The callback stores only the
                // IAsyncResult; the name itself is read later in GetName.
                Guide.BeginShowKeyboardInput(PlayerIndex.One, "Save to Scoreboard", "Please enter your name", player.Name, result => typedName = result, "GetName for Input PlayerOne");
            }

            // A local rectangle built from backButtonPosition, which Draw resets to the same
            // GameSettings coordinates the field uses.
            var backButtonRectangle = new Rectangle((int)backButtonPosition.X, (int)backButtonPosition.Y, backButton.Width, backButton.Height);
            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.TitleScreen;
            }
        }

        /// <summary>
        /// Finishes a keyboard request and returns to the title screen. A null result, which Guide
        /// returns when input is cancelled, stops here with nothing saved. Otherwise the name is
        /// filtered and trimmed, the score is merged into the high-score list, and the list is
        /// saved and sorted again.
        /// </summary>
        private void GetName(IAsyncResult result)
        {
            string inputName = Guide.EndShowKeyboardInput(result);
            if (inputName == null) return;

            if (inputName.Length > 0)
            {
                var filteredName = ProfanityFilter.ReplaceBadWords(inputName, '*');
                // Keeps at most the first 23 characters of the filtered name.
                player.Name = filteredName.Length > 23 ? filteredName.Remove(23) : filteredName;
            }
            else
                player.Name = "Player One";

            HighScore hs = new HighScore();
            hs.Name = player.Name;
            hs.Score = player.Score;
            

            // Only one entry is kept per name, which the Single call below depends on. An existing
            // entry is replaced only by a higher score: an entry at 40 becomes 55, but a new 30
            // leaves it at 40.
            if (saveSettings.highScores.Any(hs2 => hs2.Name == hs.Name))
            {
                HighScore s = saveSettings.highScores.Single(hs2 => hs2.Name == hs.Name);
                if (s.Score < hs.Score)
                {
                    saveSettings.highScores.Remove(s);
                    s.Score = hs.Score;
                    saveSettings.highScores.Add(s);
                }
            }
            else
            {
                saveSettings.highScores.Add(hs);
            }
            // resort
            
            saveSettings.Save();
            sortedScores = saveSettings.highScores.OrderByDescending(hs2 => hs2.Score).ToList();

            gameState = GameStates.TitleScreen;
        }

        /// <summary>
        /// Next Level keeps the running score and totals. Back leaves for the title, and the next
        /// NewGame resets everything.
        /// </summary>
        private void HandleNewLevelScoreboardTouch(TouchLocation touch)
        {
            Vector2 pos = touch.Position;
            // These checks are not exclusive; with overlapping rectangles one tap could both start
            // the level and leave.
            if (textNextLevelRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                StartNewLevel();
            }

            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.TitleScreen;
            }
        }

        private void HandleHighScoresTouch(TouchLocation touch)
        {
            Vector2 pos = touch.Position;
            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.TitleScreen;
            }
        }

        private void HandleInstructionsTouch(TouchLocation touch)
        {
            Vector2 pos = touch.Position;
            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.TitleScreen;
            }
        }

        /// <summary>
        /// Both the back button and Continue resume play; Main Menu leaves the run. The Continue
        /// and Main Menu rectangles are built on every call from the same GameSettings positions
        /// and texture sizes Draw uses.
        /// </summary>
        private void HandleGamePlayPausedTouch(TouchLocation touch)
        {
            var pos = touch.Position;

            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.Gameplay;
            } 
            else if(new Rectangle((int) GameSettings.ContinueTextPos.X, 
                                  (int) GameSettings.ContinueTextPos.Y,
                                  textContinue.Width, 
                                  textContinue.Height)
                .ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.Gameplay;
            }
            else if (new Rectangle((int)GameSettings.MainMenuTextPos.X,
                                  (int)GameSettings.MainMenuTextPos.Y,
                                  textMainMenu.Width,
                                  textMainMenu.Height)
                .ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.TitleScreen;
            }
        }

        /// <summary>
        /// The back button pauses and stops the music, but the board loop below still runs for the
        /// same touch. Each touched cell is then scored by piece type, combos are checked, a
        /// coloured fly text is queued for the score change, and an occupied cell is emptied.
        /// </summary>
        private void HandleGamePlayTouch(TouchLocation touch, bool playAudio)
        {
            Vector2 pos = touch.Position;

            if (backButtonRectangle.ScaledContains((int)pos.X, (int)pos.Y))
            {
                gameState = GameStates.GameplayPaused;
                MediaPlayer.Stop();
            }
            for (var x = 0; x < GameSettings.GameBoardWidth; x++)
            {
                for (var y = 0; y < GameSettings.GameBoardHeight; y++)
                {
                    // Cells are 90x83 in base units, 135 apart horizontally starting at 85, on the
                    // three y rows in rowPositionsY.
                    int squareX = GameSettings.GameBoardLeftBoundsX + x * pieceOffsetX;
                    int squareY = rowPositionsY[y];

                    var touchRect = new Rectangle(squareX, squareY, GameSettings.PieceWidth, GameSettings.PieceHeight);
                    // The touch is in window pixels and touchRect is in base units; ScaledContains
                    // bridges the two with the shared scale factors.
                    if (touchRect.ScaledContains((int)pos.X, (int)pos.Y))
                    {
                        GamePiece current = gameBoard.GetGamePiece(x, y);
                        switch (current.PieceType)
                        {
                            // Tapping an Armadillo counts as a miss and breaks the combo.
                            case "Armadillo":
                                soundEffectArmadilloHit.Play();
                                //Misses go to player score and total
                                player.CurrentLevelMisses += 1;
                                player.TotalMisses += 1;
                                comboCounter = 0;
                                break;
                            case "Cactus":
                                soundEffectCactusHit.Play();
                                comboCounter++;
                                //Hits go to player score and total
                                player.CurrentLevelHits += 1;
                                player.TotalHits += 1;
                                break;
                            case "Bucket":
                                soundEffectBucketHit.Play();
                                comboCounter++;
                                //Hits go to player score and total
                                player.CurrentLevelHits += 1;
                                player.TotalHits += 1;
                                break;
                            // Tapping an empty cell counts as neither hit nor miss and leaves the
                            // combo as it was.
                            case "Empty":
                                if (playAudio)
                                    soundEffectMissedShot.Play();
                                break;
                        }
                        // If ComboThreshold were 5, the fifth hit in a row would add ComboScore,
                        // show the bonus text and restart the count.
                        if (comboCounter == GameSettings.ComboThreshold)
                        {
                            player.Score += GameSettings.ComboScore;
                            var scoreText = "BONUS +" + GameSettings.ComboScore;
                            // The bonus text is placed 30 pixels below the tap so it doesn't cover
                            // the piece's own score text.
                            flyTexts.Enqueue(new FlyText((int)pos.X, (int)pos.Y + 30, scoreText, GameSettings.BonusColor, displayFlyTextsFor, touchScaleX, touchScaleY));
                            comboCounter = 0;
                        }
                        // ScoreValue is added for every tapped cell; a positive value shows in
                        // green and a negative one in red.
                        player.Score += current.ScoreValue;
                        if (current.ScoreValue > 0)
                        {
                            var scoreText = "+" + current.ScoreValue;
                            flyTexts.Enqueue(new FlyText((int)pos.X, (int)pos.Y, scoreText, Color.Green, displayFlyTextsFor, touchScaleX, touchScaleY));
                        }
                        if (current.ScoreValue < 0)
                        {
                            var scoreText = current.ScoreValue.ToString();
                            flyTexts.Enqueue(new FlyText((int)pos.X, (int)pos.Y, scoreText, Color.Red, displayFlyTextsFor, touchScaleX, touchScaleY));
                        }
                        // Empty cells are skipped so that currentPieces is not lowered for a cell
                        // that was never counted.
                        if (current.PieceType != "Empty")
                            RemovePiece(current);
                    }
                }
            }
        }

        /// <summary>
        /// Draws nothing while paused by SleepGame. Each state uses a single Begin/End pair with
        /// SpriteScale, so all coordinates here are in base units.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            if (!isRunning)
                return;

            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (gameState == GameStates.TitleScreen)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundTitleScreen, fullScreenRectangle, Color.White);
                spriteBatch.Draw(backButton, backButtonRectangle, Color.White);
                spriteBatch.Draw(textHowToPlay, textHowToPlayRectangle, Color.White);
                spriteBatch.Draw(textNewGame, textNewGameRectangle, Color.White);
                spriteBatch.Draw(textHighScores, textHighScoresRectangle, Color.White);

                spriteBatch.End();
            }
            else if (gameState == GameStates.Instructions)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundPeanut, fullScreenRectangle, Color.White);
                spriteBatch.Draw(screenHowToPlay, screenHowToPlayRectangle, Color.White);
                spriteBatch.Draw(screenHowToPlay2, screenHowToPlayRectangle2, Color.White);
                spriteBatch.Draw(backButton, backButtonRectangle, Color.White);

                spriteBatch.End();
            }
            else if (gameState == GameStates.HighScores)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundPeanut, fullScreenRectangle, Color.White);

                // high scores title
                centeredText = fontRegulators33.MeasureString("high scores") / 2;
                var dragY = GameSettings.HighScoresTitleOffsetY;
                dragY += highScoreDragY;

                highScoresTitlePosition = new Vector2(highScoresTitlePosition.X, dragY);
                spriteBatch.DrawString(fontRegulators33, "high scores", highScoresTitlePosition, textColor,
                                       0f, centeredText, 1.5f, SpriteEffects.None, 0f);

                dragY = GameSettings.HighScoresScoreOffsetY;
                dragY += highScoreDragY;
                // divider line
                spriteBatch.Draw(orangeHorizontalDivider,
                                 new Rectangle(baseWidth/2 - orangeHorizontalDivider.Width/2 + GameSettings.HighScoresOffsetX,
                                               dragY,
                                               orangeHorizontalDivider.Width,
                                               orangeHorizontalDivider.Height), Color.White);

                var count = 0;
                foreach(var hs in sortedScores)
                {
                    var name = hs.Name;

                    // Each row moves down by the top padding, draws its text, then moves down by
                    // the bottom padding and draws a divider.
                    dragY = dragY + GameSettings.HighScoresEntryTopPad;

                    // Setting the origin to the full text width right-aligns the score at
                    // HighScoresScoreOffsetX; the Y origin is zeroed so the score sits on the row
                    // top like the name.
                    rightAlignedText = fontCopse.MeasureString(hs.Score.ToString());
                    rightAlignedText.Y = 0;
                    spriteBatch.DrawString(fontCopse, hs.Score.ToString(), 
                                           new Vector2(GameSettings.HighScoresScoreOffsetX, dragY), 
                                           Color.White, 0f, rightAlignedText, 1.2f,
                                           SpriteEffects.None, 0f);
                    spriteBatch.DrawString(fontCopse, name, 
                                           new Vector2(GameSettings.HighScoresNameOffsetX, dragY), 
                                           Color.White, 0f, Vector2.Zero, 1.2f,
                                           SpriteEffects.None, 0f);

                    dragY = dragY + GameSettings.HighScoresEntryBtmPad;

                    spriteBatch.Draw(orangeHorizontalDivider,
                                new Rectangle(baseWidth / 2 - orangeHorizontalDivider.Width / 2 + GameSettings.HighScoresOffsetX,
                                              dragY,
                                              orangeHorizontalDivider.Width,
                                              orangeHorizontalDivider.Height), Color.White);
                    count++;

                    // At most ten rows are drawn, even if the list is longer.
                    if (count == 10)
                        break;
                }

                // Records the Y reached after the last drawn row.
                oldScoreY = dragY;

                // HandleScoreboardTouch builds its back rectangle from this position.
                backButtonPosition = new Vector2(GameSettings.BackButtonX, GameSettings.BackButtonY);
                spriteBatch.Draw(backButton, backButtonRectangle, Color.White);

                spriteBatch.End();
            } 
            else if (gameState == GameStates.Scoreboard)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundScoreboard, fullScreenRectangle, Color.White);
                spriteBatch.Draw(textSubmitScore, textSubmitScoreRectangle, Color.White);
                spriteBatch.Draw(textNewGame, textNewGameScoreboardRectangle, Color.White);

                backButtonPosition = new Vector2(GameSettings.BackButtonX, GameSettings.BackButtonY);
                spriteBatch.Draw(backButton, backButtonRectangle, Color.White);

                // The final scoreboard shows whole-game hits and misses; the new-level screen
                // below shows only the current level's counts.
                centeredText = fontSmokum.MeasureString(player.Score.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.Score.ToString(), scoreBoardScorePosition, Color.White,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);
                centeredText = fontSmokum.MeasureString(player.TotalHits.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.TotalHits.ToString(), scoreBoardHitsPosition, highScoreColor,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);
                centeredText = fontSmokum.MeasureString(player.TotalMisses.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.TotalMisses.ToString(), scoreBoardMissesPosition, highScoreColor,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);

                spriteBatch.End();
            } 
            else if (gameState == GameStates.NewLevelScoreboard)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundPeanut, fullScreenRectangle, Color.White);
                // The scoreboard art is drawn full screen over the peanut background.
                spriteBatch.Draw(backgroundScoreboard, fullScreenRectangle, Color.White);
                spriteBatch.Draw(textNextLevel, textNextLevelRectangle, Color.White);

                spriteBatch.Draw(backButton, backButtonRectangle, Color.White);

                centeredText = fontSmokum.MeasureString(player.Score.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.Score.ToString(), scoreBoardScorePosition, Color.White,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);
                centeredText = fontSmokum.MeasureString(player.CurrentLevelHits.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.CurrentLevelHits.ToString(), scoreBoardHitsPosition, highScoreColor,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);
                centeredText = fontSmokum.MeasureString(player.CurrentLevelMisses.ToString()) / 2;
                spriteBatch.DrawString(fontSmokum, player.CurrentLevelMisses.ToString(), scoreBoardMissesPosition, highScoreColor,
                                       0f, centeredText, .9f, SpriteEffects.None, 0f);

                spriteBatch.End();
            }
            else if (gameState == GameStates.Gameplay || gameState == GameStates.GameplayPaused)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, SpriteScale);

                spriteBatch.Draw(backgroundGameplay, fullScreenRectangle, Color.White);

                for (var x = 0; x < GameSettings.GameBoardWidth; x++)
                {
                    for (var y = 0; y < GameSettings.GameBoardHeight; y++)
                    {
                        // create board square locations
                        int squareX = GameSettings.GameBoardLeftBoundsX + x * pieceOffsetX;
                        int squareY = rowPositionsY[y];

                        // The square's type string chooses the texture; all pieces are stretched
                        // to the same cell size.
                        switch (gameBoard.GetSquare(x, y))
                        {
                            case "Bucket":
                                spriteBatch.Draw(objectBucket, new Rectangle(squareX, squareY, GameSettings.PieceWidth, GameSettings.PieceHeight), Color.White);
                                break;
                            case "Cactus":
                                spriteBatch.Draw(objectCactus, new Rectangle(squareX, squareY, GameSettings.PieceWidth, GameSettings.PieceHeight), Color.White);
                                break;
                            case "Armadillo":
                                spriteBatch.Draw(objectArmadillo, new Rectangle(squareX, squareY, GameSettings.PieceWidth, GameSettings.PieceHeight), Color.White);
                                break;
                            case "Empty":
                                spriteBatch.Draw(objectEmpty, new Rectangle(squareX, squareY, GameSettings.PieceWidth, GameSettings.PieceHeight), Color.White);
                                break;
                        }
                    }
                }

                //Draw flytext
                foreach (FlyText fText in flyTexts)
                {
                    // Each fly text is centred on its position at 0.7 times scale.
                    centeredText = fontCopse.MeasureString(fText.Text) / 2;
                    spriteBatch.DrawString(fontCopse, fText.Text, new Vector2(fText.X, fText.Y), fText.TextColor,
                                           0f, centeredText, .7f, SpriteEffects.None, 0f);
                }

                //Draw time remaining
                centeredText = fontCopse.MeasureString(timeRemaining.ToString()) / 2;
                spriteBatch.DrawString(fontCopse, timeRemaining.ToString(), timePosition, Color.White,
                                       0f, centeredText, 1.0f, SpriteEffects.None, 0f);
                // The score is drawn with no origin, so it is anchored at its top-left corner.
                spriteBatch.DrawString(fontCopse, player.Score.ToString(), scoreVector, Color.White);

                if (gameState == GameStates.GameplayPaused)
                {
                    // A white tint leaves the overlay's translucent black unchanged, darkening the
                    // frozen board beneath the pause buttons.
                    spriteBatch.Draw(alphaTexture, fullScreenRectangle, Color.White);
                    spriteBatch.Draw(backButton, backButtonRectangle, Color.White);
                    spriteBatch.Draw(textPaused, GameSettings.PauseTextPos, Color.White);
                    spriteBatch.Draw(textContinue, GameSettings.ContinueTextPos, Color.White);
                    spriteBatch.Draw(textMainMenu, GameSettings.MainMenuTextPos, Color.White);
                }

                spriteBatch.End();
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Total height of both instruction pages, set in LoadContent.
        /// </summary>
        private int instructionsViewHeight;
        /// <summary>
        /// True when the last applied drag moved the pages down; it sets the fling's direction.
        /// </summary>
        private bool scrollUp;
        /// <summary>
        /// Sorted high scores; filled when the high-scores screen opens and again after GetName
        /// saves.
        /// </summary>
        private List<HighScore> sortedScores;
        /// <summary>
        /// False after SleepGame unloads content, true once LoadContent finishes.
        /// </summary>
        private bool contentLoaded;
        /// <summary>
        /// Fling speed for the instructions; drags raise it, and each frame without fingers lowers
        /// it.
        /// </summary>
        private float instructionsVelocity;
        private const float scrollOmega = 1f;
        /// <summary>
        /// Floor for the fling speed; setting the speed to this value ends a fling.
        /// </summary>
        private const int scrollBoundsMin = 0;
    }
}
