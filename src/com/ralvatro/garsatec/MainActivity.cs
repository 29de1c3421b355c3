using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;

using Analytics;
using BeldeLia;

namespace com.ralvatro.garsatec
{
    /// <summary>
    /// The main screen, which opens the others, and what all screens share: the page-view tracker,
    /// navigation by screen name and the connectivity check.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        public static PageTracker tracker = new PageTracker();

        // The screens that NavigateToActivity opens, by the names that the screens use.
        static readonly Dictionary<string, Type> screens = new Dictionary<string, Type>
        {
            { "roadhouse", typeof(MyRoadhouseActivity) },
            { "stores", typeof(StoresActivity) },
            { "callahead", typeof(CallAheadActivity) },
            { "eclub", typeof(EclubActivity) },
            { "giftcards", typeof(GiftCardsActivity) },
        };

        // Screens navigate from the main screen, which stays below them.
        static MainActivity current;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            current = this;
            tracker.TrackPageView("dashboard", "/dashboardView");

            SetContentView(Resource.Layout.dashboard);

            FindViewById<Button>(Resource.Id.btn_my_roadhouse).Click += delegate { NavigateToActivity("roadhouse"); };
            FindViewById<Button>(Resource.Id.btn_stores).Click += delegate { NavigateToActivity("stores"); };
            FindViewById<Button>(Resource.Id.btn_call_ahead).Click += delegate { NavigateToActivity("callahead"); };
            FindViewById<Button>(Resource.Id.btn_eclub).Click += delegate { NavigateToActivity("eclub"); };
            FindViewById<Button>(Resource.Id.btn_gift_cards).Click += delegate { NavigateToActivity("giftcards"); };
        }

        public static void NavigateToActivity(string name)
        {
            current.StartActivity(new Intent(current, screens[name]));
        }

        public static bool HaveInternet(Context context)
        {
            ConnectivityManager connectivity = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo network = connectivity.ActiveNetworkInfo;

            return network != null && network.IsConnected;
        }
    }
}
