/*
 * Tests the sign-up screen. Without a chosen store it leads to the store list. With one, the
 * form's checks are hit one at a time, and a valid sign-up goes to a TrhService.Service on a free
 * loopback port that TRH_PROXY_URL names. The date picker is also checked for filling in the
 * birthday. Send taps submit, lets pending work finish with ActivityHost.Idle, checks that the
 * button is enabled again and returns the answer dialog's title and message. Birthdays are written
 * yyyy/MM/dd.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Widget;
using com.ralvatro.garsatec;
using Xunit;

namespace Tests.App
{
    public class EclubTests
    {
        /// <summary>
        /// The birthday exactly thirteen years back. It passes the age check in the sign-up test,
        /// while one day later fails it in TheFormIsCheckedInOrder.
        /// </summary>
        static readonly string ThirteenToday = DateTime.Today.AddYears(-13).ToString("yyyy/MM/dd");

        static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and released so the
            // service can bind to it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void Fill(Device device, string email, string confirmEmail, string firstName, string lastName, string birthday)
        {
            device.Type("email", email);
            device.Type("confirmEmail", confirmEmail);
            device.Type("firstName", firstName);
            device.Type("lastName", lastName);
            device.Type("birthday", birthday);
        }

        /// <summary>
        /// Sends the form and gives the answer's title and message, leaving the dialog open.
        /// </summary>
        static string Send(Device device)
        {
            device.Tap("eclubSubmitButton");
            // The tap alone can leave the answer pending, as the stalled-service case below shows,
            // so Idle runs before the dialog is read.
            ActivityHost.Idle();
            // The button is disabled while a call is out and must be enabled again once the answer
            // has come.
            Assert.True(device.View<ImageView>("eclubSubmitButton").Enabled);
            return device.Dialog.Title + ": " + device.Dialog.Message;
        }

        [Fact]
        public void WithoutAStoreTheEclubLeadsToStores()
        {
            using (var device = new Device())
            {
                device.Tap("btn_eclub");
                // With no store chosen, the form fields are not on the screen, so the email lookup
                // gives null.
                Assert.Null(device.View<EditText>("email"));
                device.Tap("imageTapToSelectEclub");
                Assert.True(device.Shows<StoresActivity>());
                Assert.False(device.Holds<EclubActivity>());
            }
        }

        [Fact]
        public void TheFormIsCheckedInOrder()
        {
            using (var device = new Device())
            {
                device.ChooseStore(0);
                device.Tap("btn_eclub");

                // Each row holds email, confirmation, first name, last name and birthday, then the
                // expected start of the answer. Each row corrects the previous row's fault, so
                // each check is reached only after all earlier ones pass. Row 2 differs from the
                // email only in case, so the match is case-sensitive. Row 3's first name is a
                // single space, so whitespace counts as missing.
                var checks = new[]
                {
                    new[] { "ann@example", "", "", "", "", "Invalid: Must be a valid E-mail address" },
                    new[] { "ann@example.com", "Ann@example.com", "", "", "", "Invalid: E-mail addresses must match" },
                    new[] { "ann@example.com", "ann@example.com", " ", "", "", "Invalid: First name is required" },
                    new[] { "ann@example.com", "ann@example.com", "Ann", "", "", "Invalid: Last name is required" },
                    new[] { "ann@example.com", "ann@example.com", "Ann", "Lee", "", "Invalid: Birthday is required" },
                    new[] { "ann@example.com", "ann@example.com", "Ann", "Lee", "soon", "Invalid: Please eneter a valid date." },
                    new[] { "ann@example.com", "ann@example.com", "Ann", "Lee", DateTime.Today.AddYears(-13).AddDays(1).ToString("yyyy/MM/dd"),
                            "Invalid: You must be at least 13 years old to sign up for the eClub" },
                };
                foreach (var check in checks)
                {
                    Fill(device, check[0], check[1], check[2], check[3], check[4]);
                    Assert.StartsWith(check[5], Send(device));
                    // Each refusal opens a dialog that must be closed before the form is filled
                    // again.
                    device.Press("OK");
                }
            }
        }

        [Fact]
        public void ASignUpIsThankedStoredAndSentOnceAnEmail()
        {
            var file = Path.GetTempFileName();
            var port = FreePort();
            Environment.SetEnvironmentVariable("TRH_PROXY_URL", "http://localhost:" + port + "/TRH_Proxy.asmx");
            using (var device = new Device())
            {
                using (new TrhService.Service(port, file))
                {
                    // Row 2 is the third store, which is expected to be stored as 3 under
                    // signedUpForEclub and sent as storeId 3.
                    device.ChooseStore(2);
                    device.Tap("btn_eclub");
                    Fill(device, "ann@example.com", "ann@example.com", "Ann", "Lee", ThirteenToday);
                    // Tapping the box checks it, which the service file is expected to show as
                    // hasKids: yes.
                    device.Tap("hasKids");
                    Assert.StartsWith("Thanks!", Send(device));
                    Assert.Equal(3, device.Preferences.GetInt("signedUpForEclub", 0));
                    device.Press("OK");
                    Assert.True(device.Shows<MyRoadhouseActivity>());
                    Assert.False(device.Holds<EclubActivity>());
                    // This is the service's file layout: one field per line, in its fixed order.
                    // The \n line ends assume a platform whose newline is \n.
                    Assert.Contains("email: ann@example.com\nfirstName: Ann\nlastName: Lee\nbirthday: " + ThirteenToday + "\nhasKids: yes\nstoreId: 3\n",
                                    File.ReadAllText(file));

                    // Opening the form again finds the saved sign-up and asks first; Yes keeps the
                    // form open for another try.
                    ActivityHost.Back();
                    device.Tap("btn_eclub");
                    Assert.Equal("Already signed up!", device.Dialog.Title);
                    device.Press("Yes");
                    // The same email in other case is refused, because the service compares emails
                    // without regard to case; the app answers Issue!.
                    Fill(device, "ANN@example.com", "ANN@example.com", "Ann", "Lee", ThirteenToday);
                    Assert.StartsWith("Issue!", Send(device));
                    device.Press("OK");
                }

                // A service that takes the call and never answers leaves the screen free, the
                // button disabled, until the call fails.
                var stalled = new TcpListener(IPAddress.Loopback, port);
                stalled.Start();
                Fill(device, "bob@example.com", "bob@example.com", "Bob", "Lee", "1990/01/02");
                device.Tap("eclubSubmitButton");
                Assert.Null(ActivityHost.OpenDialog);
                Assert.False(device.View<ImageView>("eclubSubmitButton").Enabled);
                // Stopping the listener drops the pending connection, so the call fails, and Idle
                // then lets the error dialog open.
                stalled.Stop();
                ActivityHost.Idle();
                Assert.StartsWith("Error!: There was an error while signing you up", device.Dialog.Title + ": " + device.Dialog.Message);
                Assert.True(device.View<ImageView>("eclubSubmitButton").Enabled);
                device.Press("OK");

                ActivityHost.Back();
                device.Tap("btn_eclub");
                // Answering No to the already-signed-up question must close the form and leave
                // MyRoadhouseActivity on top.
                device.Press("No");
                Assert.True(device.Shows<MyRoadhouseActivity>());
                Assert.False(device.Holds<EclubActivity>());
            }
            // Cleared after the Device is disposed, so the address does not carry over to other
            // tests in the same process.
            Environment.SetEnvironmentVariable("TRH_PROXY_URL", null);
            File.Delete(file);
        }

        [Fact]
        public void TheDatePickerOpensThirteenYearsBackAndFillsTheBirthday()
        {
            using (var device = new Device())
            {
                device.ChooseStore(0);
                device.Tap("btn_eclub");
                device.Tap("pickDate");
                var picker = (DatePickerDialog)device.Dialog;
                // The picker's title is expected to show the date it opens on, thirteen years
                // before today.
                Assert.Equal(ThirteenToday, picker.Title);

                // The month passed to UpdateDate counts from zero, as in Android, so 1 is February
                // and the field reads 2001/02/03.
                picker.UpdateDate(2001, 1, 3);
                device.Press("Set");
                Assert.Equal("2001/02/03", device.View<EditText>("birthday").Text);
                Assert.Null(ActivityHost.OpenDialog);

                // Leaving for another screen and coming back keeps what was typed.
                device.Type("email", "ann@example.com");
                ActivityHost.Start("StoresActivity");
                ActivityHost.Back();
                Assert.Equal("ann@example.com", device.View<EditText>("email").Text);
                Assert.Equal("2001/02/03", device.View<EditText>("birthday").Text);
            }
        }
    }
}
