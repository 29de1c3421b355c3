namespace LeapFrog
{
    public static class Program
    {
        /// <summary>
        /// Runs the game with the mouse as its touch screen, and does the host app's part: losing
        /// focus puts the game to sleep, regaining it wakes the game.
        /// </summary>
        public static void Main()
        {
            using (var game = new Game1())
            {
                game.Components.Add(new Stubs.TouchScreen(game));
                game.Deactivated += (sender, args) => game.SleepGame(false);
                game.Activated += (sender, args) => game.WakeGame();
                game.Run();
            }
        }
    }
}
