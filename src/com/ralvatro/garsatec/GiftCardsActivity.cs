/*
 * Runs the gift card screen: two image buttons open a balance-check page and a third opens a card
 * purchase page, each in whatever app handles viewing a web address. Both handlers first check
 * connectivity through MainActivity.HaveInternet and, when offline, show the no_network string as
 * a short toast instead. When online they log a page view on MainActivity.tracker before launching
 * the page.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Net;

using Java.Util;
using Java.Interop;

using BeldeLia;

namespace com.ralvatro.garsatec
{
    [Activity(Label = "Gift Cards", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]
    public class GiftCardsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivity.tracker.TrackPageView("Gift Cards", "/giftCardView");
            
            SetContentView(Resource.Layout.gift_cards);

            ImageView imageViewCheckBal = FindViewById<ImageView>(Resource.Id.imageViewCheckBal);
            ImageView imageViewCheckBal2 = FindViewById<ImageView>(Resource.Id.imageViewCheckBal2);
            ImageView imageViewMainSite = FindViewById<ImageView>(Resource.Id.imageViewMainSite);

            imageViewCheckBal.Click += new EventHandler(onCheckBalance);
            // Both balance images share one handler, so either opens the same page.
            imageViewCheckBal2.Click += new EventHandler(onCheckBalance);
            imageViewMainSite.Click += new EventHandler(onGoToMainSite);
        }

        public void onCheckBalance(object sender, EventArgs e)
        {
            if ( MainActivity.HaveInternet(this) )
            {
                MainActivity.tracker.TrackPageView("Check Balance", "/checkBalanceTapped");

                Android.Net.Uri uri = Android.Net.Uri.Parse("https://www.chasepaymentech.com/giftcardbalance/pages/inquiry.faces?rid=MERCHANT_ID");
                // ActionView hands the address to whichever app handles viewing that URI.
                Intent intent = new Intent(Android.Content.Intent.ActionView, uri);
                this.StartActivity(intent);
            }
            else
            {
                // Toast.MakeText resolves the string resource id itself.
                Toast toast = Toast.MakeText (this, Resource.String.no_network, ToastLength.Short);
                toast.Show();
            }
        }

        public void onGoToMainSite(object sender, EventArgs e)
        {
            // Passes the application context rather than the activity to the connectivity check,
            // unlike onCheckBalance.
            if ( MainActivity.HaveInternet(this.ApplicationContext) )
            {
                MainActivity.tracker.TrackPageView("View Site Tap", "/viewSiteTapped");
                Android.Net.Uri uri = Android.Net.Uri.Parse("http://www.cardways.com/CP001/ClientInterface/CreateGiftCard.asp?cltid=CLIENT_ID&returnid=0&cardtype=bifold");
                Intent intent = new Intent(Android.Content.Intent.ActionView, uri);
                this.StartActivity(intent);
            }
            else
            {
                Toast toast = Toast.MakeText (this, Resource.String.no_network, ToastLength.Short);
                toast.Show();
            }
        }
    }
}
