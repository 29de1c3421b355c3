/*
 * Runs the call-ahead screen: it logs a page view, shows the call_ahead layout and wires three
 * taps, one to an explanatory alert, one to dial the saved restaurant and one to the stores
 * screen. Restaurant data comes from the GarsaTecPreferences shared preferences, where the string
 * "false" is the default that means nothing is saved. When no phone is saved, or the user asks for
 * another restaurant, control passes to MainActivity.NavigateToActivity and this activity
 * finishes.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Java.Util;
using Java.Interop;

using BeldeLia;

namespace com.ralvatro.garsatec
{
    [Activity(Label = "Call Ahead", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]
    public class CallAheadActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivity.tracker.TrackPageView("call ahead", "/callAheadView");
    
            SetContentView(Resource.Layout.call_ahead);

            LinearLayout explanationButton = FindViewById<LinearLayout>(Resource.Id.linearlayWhatsCallAhead);
            // The anonymous delegates drop the click's sender and arguments and pass nulls, which
            // the handlers never read.
            explanationButton.Click += delegate { showCallAheadAlert(null, null); };

            ImageView callMyRoadhouse = FindViewById<ImageView>(Resource.Id.buttonCallMyRoadhouse);
            callMyRoadhouse.Click += delegate { onCallMyRoadhouse(null, null); };
            ImageView callAnotherRoadhouse = FindViewById<ImageView>(Resource.Id.buttonCallAnotherRoadhouse);
            callAnotherRoadhouse.Click += delegate { onCallAnotherRoadhouse(null, null); };
        }
        protected override void OnStart()
        {
            base.OnStart();

            Android.Util.Log.Debug("FIELDSTONE", "Call Ahead Started");
        }
        protected override void OnPause()
        {
            base.OnPause();

            Android.Util.Log.Debug("FIELDSTONE", "Call Ahead paused");
        }
        protected override void OnStop()
        {
            base.OnStop();

            Android.Util.Log.Debug("FIELDSTONE", "Call Ahead Stopped");
        }
        public void checkStoreId()
        {
            ISharedPreferences storeIdStore = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);
            string storeId = storeIdStore.GetString("storeId", "false");

            // Treats both the "false" default and a stored null as no restaurant chosen; otherwise
            // it reapplies the call_ahead layout.
            if (storeId == "false" || storeId == null)
            {
                //no storeId, redirect to stores page
                MainActivity.NavigateToActivity("stores");
            }
            else
            {
                this.SetContentView(Resource.Layout.call_ahead);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            Android.Util.Log.Debug("FIELDSTONE", "Call Ahead Resumed");
        }

        public void onCallMyRoadhouse(object sender, EventArgs e)
        {
            ISharedPreferences storePhone = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);
            string storePhoneString = storePhone.GetString("storePhone", "false");

            // Same "false"-or-null test as checkStoreId; with no phone saved the user is sent to
            // pick a restaurant and this screen finishes rather than staying underneath.
            if ( storePhoneString == "false" || storePhoneString == null )
            {
                MainActivity.NavigateToActivity("stores");
                Finish();
            }
            else
            {
                string uri = "tel:" + storePhoneString;
                // ActionDial opens the dialer with the number filled in; the user still has to
                // place the call.
                Intent intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(uri));
                this.StartActivity(intent);
            }
        }

        public void onCallAnotherRoadhouse(object sender, EventArgs e)
        {
            MainActivity.NavigateToActivity("stores");
            // Finishing after navigating means this screen is not kept underneath the stores
            // screen.
            Finish();
        }

        public void showCallAheadAlert(object sender, EventArgs e)
        {
            using(AlertDialog alert = new AlertDialog.Builder(this).Create()) {
                alert.SetButton("OK", (sndr, args) => ((AlertDialog)sndr).Dismiss());
                alert.SetTitle("Call Ahead. Reduce the Wait.");
                alert.SetMessage("Call Ahead Seating simply puts you on the wait list - just like giving your name to the hostess. It is NOT A RESERVATION.");
                alert.Show();
            }
        }
    }
}
