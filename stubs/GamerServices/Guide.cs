// Stand-in for XNA's Guide keyboard (Microsoft.Xna.Framework.GamerServices), which MonoGame no longer
// has: the on-screen keyboard becomes a question on the console, answered by one line of standard input.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// Prints the title and description, then reads one line on a background task and calls the
        /// callback with the result, asynchronously as XNA did.
        /// </summary>
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            var input = new TaskCompletionSource<string>(state);
            Task.Run(() =>
            {
                Console.WriteLine(title + ": " + description);
                input.SetResult(Console.ReadLine());
                if (callback != null)
                    callback(input.Task);
            });
            return input.Task;
        }

        /// <summary>
        /// The line that was typed, or null at the end of input.
        /// </summary>
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
    }
}
