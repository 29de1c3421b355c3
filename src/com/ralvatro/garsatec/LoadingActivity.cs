/*
 * Shows the loading layout, then starts MainActivity each time this activity resumes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using BeldeLia;

namespace com.ralvatro.garsatec
{
    public class LoadingActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.loading);
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // this is a loader, so navigate to the MainActivity
            // by starting a new Activity
            Intent launchFirstActivity = new Intent(this, typeof(MainActivity));
            // The loader does not finish itself after starting MainActivity, so each later resume
            // of this screen starts MainActivity again.
            this.StartActivity(launchFirstActivity);
        }
    }
}
