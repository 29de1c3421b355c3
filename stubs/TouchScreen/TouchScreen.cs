// Stand-in for a phone's touch screen: MonoGame's DesktopGL never feeds TouchPanel, so this component
// turns the left mouse button into one finger (press, move, release).
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace Stubs
{
    public class TouchScreen : GameComponent
    {
        const int FingerId = 2;
        const uint LeftButton = 1;

        // TouchPanel.AddEvent is internal in MonoGame; it is the entry that phone platforms feed.
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            null, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        bool down;
        Vector2 last;

        // Mouse.GetState() does not follow a drag under Xvfb; SDL's own state does.
        [DllImport("libSDL2-2.0.so.0")]
        static extern uint SDL_GetMouseState(out int x, out int y);

        public TouchScreen(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            int x, y;
            bool pressed = (SDL_GetMouseState(out x, out y) & LeftButton) != 0;
            var position = new Vector2(x, y);

            if (pressed && !down)
                Press(position);
            else if (pressed && position != last)
                Move(position);
            else if (!pressed && down)
                Release(position);

            down = pressed;
            last = position;
            base.Update(gameTime);
        }

        public void Press(Vector2 position) { Touch(TouchLocationState.Pressed, position); }

        public void Move(Vector2 position) { Touch(TouchLocationState.Moved, position); }

        public void Release(Vector2 position) { Touch(TouchLocationState.Released, position); }

        static void Touch(TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { FingerId, state, position });
        }
    }
}
