/*
 * Drives the app as a user would, through a Device that starts it from its launcher: tests tap
 * views by id name, press dialog buttons by their text, and check which activity is on top of
 * ActivityHost's stack. They also check what the app wrote to standard output (Device.Out) and
 * standard error (Device.Log). One test instead runs the Phone console program in a separate
 * process under unshare. It feeds that process commands on standard input and searches the screens
 * it prints. Every Device is disposed at the end of its test, which finishes the activities still
 * on the stack and puts the console back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Android.App;
using BeldeLia;
using com.ralvatro.garsatec;
using Xunit;

namespace Tests.App
{
    public class AppTests
    {
        [Fact]
        public void TheLauncherOpensTheMainScreenWhoseButtonsOpenEachScreen()
        {
            using (var device = new Device())
            {
                // The launcher's LoadingActivity is expected at index 0 of the stack while
                // MainActivity is on top. Shows looks only at the top.
                Assert.IsType<LoadingActivity>(ActivityHost.Stack[0]);
                Assert.True(device.Shows<MainActivity>());

                var screens = new Dictionary<string, Type>
                {
                    { "btn_my_roadhouse", typeof(MyRoadhouseActivity) },
                    { "btn_stores", typeof(StoresActivity) },
                    { "btn_call_ahead", typeof(CallAheadActivity) },
                    { "btn_eclub", typeof(EclubActivity) },
                    { "btn_gift_cards", typeof(GiftCardsActivity) },
                };
                // Tap looks ids up only in the top activity, so each screen must be left with Back
                // before the next button on the main screen can be found.
                foreach (var screen in screens)
                {
                    device.Tap(screen.Key);
                    Assert.IsType(screen.Value, device.Top);
                    ActivityHost.Back();
                }
                Assert.True(device.Shows<MainActivity>());
                // Log collects what the app wrote to standard error, which is where the page view
                // is expected.
                Assert.Contains("page view: dashboard /dashboardView", device.Log.ToString());
            }
        }

        [Fact]
        public void CallAheadExplainsItselfAndDialsTheChosenRoadhouse()
        {
            using (var device = new Device())
            {
                device.Tap("btn_call_ahead");
                // Tapping the explanation row opens a dialog. Press finds its OK button by exact
                // text, and closing it is expected to leave no open dialog.
                device.Tap("linearlayWhatsCallAhead");
                Assert.Equal("Call Ahead. Reduce the Wait.", device.Dialog.Title);
                device.Press("OK");
                Assert.Null(ActivityHost.OpenDialog);

                // With no store chosen yet, calling leads to the store list, and CallAheadActivity
                // must be gone from the stack, not just covered.
                device.Tap("buttonCallMyRoadhouse");
                Assert.True(device.Shows<StoresActivity>());
                Assert.False(device.Holds<CallAheadActivity>());
                // Choosing row 2 (the third store) and going back means the next call skips the
                // list and prints the dialer line, with that store's number, to Out.
                device.TapRow(2);
                ActivityHost.Back();

                device.Tap("btn_call_ahead");
                device.Tap("buttonCallMyRoadhouse");
                Assert.Contains("dialer shows 555-0103", device.Out.ToString());
                Assert.True(device.Shows<CallAheadActivity>());

                // Choosing another store from the call screen again replaces it with the store
                // list.
                device.Tap("buttonCallAnotherRoadhouse");
                Assert.True(device.Shows<StoresActivity>());
                Assert.False(device.Holds<CallAheadActivity>());
            }
        }

        [Fact]
        public void GiftCardButtonsOpenTheBrowserAndTrackThePageView()
        {
            using (var device = new Device())
            {
                device.Tap("btn_gift_cards");
                // Both balance images lead to the same page, which is why the browser line and the
                // page view are each counted twice below.
                device.Tap("imageViewCheckBal");
                device.Tap("imageViewCheckBal2");
                device.Tap("imageViewMainSite");

                var opened = device.Out.ToString();
                Assert.Equal(2, Regex.Matches(opened, "browser opens https://www.chasepaymentech.com/giftcardbalance/pages/inquiry.faces").Count);
                Assert.Contains("browser opens http://www.cardways.com/CP001/ClientInterface/CreateGiftCard.asp", opened);
                var log = device.Log.ToString();
                Assert.Equal(2, Regex.Matches(log, "page view: Check Balance /checkBalanceTapped").Count);
                Assert.Contains("page view: View Site Tap /viewSiteTapped", log);
            }
        }

        /// <summary>
        /// The phone runs in a network namespace of its own, which has no network.
        /// </summary>
        [Fact]
        public void WithoutANetworkGiftCardsToastAndTheEclubSaysNoNetwork()
        {
            // The phone gets a fresh temporary data folder through ANDROID_DATA, so it starts with
            // no store chosen; the folder is deleted after the run.
            var data = Directory.CreateTempSubdirectory().FullName;
            // -r maps the user to root in a new user namespace, which lets -n create the network
            // namespace without privileges. Phone.dll is expected beside the test assembly.
            var phone = new ProcessStartInfo("unshare", "-rn dotnet " + Path.Combine(AppContext.BaseDirectory, "Phone.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            phone.Environment["ANDROID_DATA"] = data;
            string screens;
            using (var process = Process.Start(phone))
            {
                // Store row 0 is chosen first, because the sign-up form is only shown once a store
                // is chosen. The commands then try the gift-card site and submit a complete form;
                // each command ends with a newline so the phone reads it as one line.
                process.StandardInput.Write("tap btn_stores\ntap 0\nback\ntap btn_gift_cards\ntap imageViewMainSite\nback\n"
                                            + "tap btn_eclub\ntype email ann@example.com\ntype confirmEmail ann@example.com\n"
                                            + "type firstName Ann\ntype lastName Lee\ntype birthday 1990/05/06\ntap eclubSubmitButton\nquit\n");
                // Closing standard input makes the phone's ReadLine give null after the last
                // command, which also ends its read loop.
                process.StandardInput.Close();
                // All output is read before WaitForExit, so the phone cannot block on a full
                // output pipe while the test waits for it.
                screens = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            Directory.Delete(data, true);

            Assert.Contains("toast: No network connection.", screens);
            Assert.DoesNotContain("browser opens", screens);
            Assert.Contains("[dialog] No Network!", screens);
        }

        [Fact]
        public void TempActivityOpensEmpty()
        {
            using (var device = new Device())
            {
                // Started by its full class name, the same way the phone's start command passes a
                // name through.
                ActivityHost.Start("BeldeLia.TempActivity");
                Assert.True(device.Shows<TempActivity>());
                // A null ContentView means the activity set no layout; the label checked next is
                // the one ActivityHost.Label reports for it.
                Assert.Null(device.Top.ContentView);
                Assert.Equal("My Activity", ActivityHost.Label(device.Top));
            }
        }
    }
}
