/*
 * Runs the eClub sign-up form: it checks that a restaurant is saved, warns if the user already
 * signed up, collects name, email, birthday and a has-kids flag, validates them, then submits them
 * through TRH_Proxy on a background task. The restaurant id saved in GarsaTecPreferences decides
 * between the form and the eclub_not_selected layout, and it is held in the storeId field so
 * OnResume can tell when it changed. A successful submit records a signedUpForEclub value in the
 * same preferences, which checkAlreadyPosted reads on the next visit.
 */
using System;
using System.Text.RegularExpressions;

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
    [Activity(Label = "eClub", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]
    public class EclubActivity : Activity
    {
        /// <summary>
        /// Passed to ShowDialog and matched in OnCreateDialog to build the birthday picker.
        /// </summary>
        const int DATE_DIALOG_ID = 0;
        /// <summary>
        /// Holds the restaurant id the form was built for; it starts as the same "false" sentinel
        /// the preferences default to, so with no restaurant saved OnResume sees no change.
        /// </summary>
        private string storeId = "false";

        // Constants
        static public Regex EMAIL_ADDRESS_PATTERN = new Regex(@"^([\w\!\#$\%\&\'\*\+\-\/\=\?\^\`{\|\}\~]+\.)*[\w\!\#$\%\&\'\*\+\-\/\=\?\^\`{\|\}\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\-]{0,62}[a-zA-Z0-9]{1})|[a-zA-Z])\.)+[a-zA-Z]{2,6})|(\d{1,3}\.){3}\d{1,3}(\:\d{1,5})?)$");

        /// <summary>
        /// Birthday currently offered by the picker; checkStoreId sets it to thirteen years before
        /// today.
        /// </summary>
        private DateTime date;
        private EditText birthdayField;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivity.tracker.TrackPageView("eClub", "/eClubView");
            SetContentView(Resource.Layout.eclub);
            // checkStoreId may replace the layout just set with eclub_not_selected, and it wires
            // the birthday controls only when a restaurant is saved.
            checkStoreId();
            checkAlreadyPosted();
        }
        /// <summary>
        /// Re-reads the stored restaurant on each resume, so picking one on the stores screen takes
        /// effect on return; the same restaurant keeps the form and what was typed in it.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Android.Util.Log.Debug("FIELDSTONE", "my roadhouse resumed");
            if (this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private).GetString("storeId", "false") != storeId)
                checkStoreId();
        }
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    // Android's date picker counts months from zero, hence Month - 1; DateTime
                    // months run from 1.
                    return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
            }
            // Any other id produces no dialog.
            return null;
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Keeps the chosen date so the picker reopens on it, then writes it into the birthday
            // field.
            date = e.Date;
            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            // Writes yyyy/MM/dd, the same format sendForm converts the birthday to after parsing.
            birthdayField.Text = date.ToString("yyyy/MM/dd");
        }

        public void checkStoreId()
        {

            ISharedPreferences storeIdStore = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);
            string storeIdString = storeIdStore.GetString("storeId", "false");

            // On the not-selected layout, birthdayField and the pick button are not looked up, and
            // storeId keeps its previous value.
            if (storeIdString == "false" || storeIdString == null)
            {
                //no storeId, load the not selected page
                this.SetContentView(Resource.Layout.eclub_not_selected);
            }
            else
            {
                storeId = storeIdString;
                this.SetContentView(Resource.Layout.eclub);

                birthdayField = FindViewById<EditText>(Resource.Id.birthday);

                Button button = FindViewById<Button>(Resource.Id.pickDate);
                button.Click += delegate { ShowDialog(DATE_DIALOG_ID); };

                // Starts the picker thirteen years back, a date that passes sendForm's age check.
                date = DateTime.Today.AddYears(-13);
            }
        }

        public void checkAlreadyPosted()
        {
            ISharedPreferences storeIdStore = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);
            // The flag holds the restaurant number saved after a successful submit; a missing key
            // reads as 0, and only values above zero count as already signed up.
            int signedUp = storeIdStore.GetInt("signedUpForEclub", 0);

            if (signedUp > 0)
            {
                using (AlertDialog dialog = new AlertDialog.Builder(this).Create())
                {
                    dialog.SetButton("Yes", (sender, args) => ((AlertDialog)sender).Dismiss());
                    // Yes just closes the dialog and keeps the form open; No moves to the
                    // roadhouse screen and closes this one.
                    dialog.SetButton2("No", (sender, args) =>
                    {
                        ((AlertDialog)sender).Dismiss();
                        MainActivity.NavigateToActivity("roadhouse");

                        Finish();
                    });

                    dialog.SetTitle("Already signed up!");
                    dialog.SetMessage("You've already signed up to the eClub once. Would you like to sign up with a different email address?");

                    dialog.Show();
                }
            }
        }

        /// <summary>
        /// [Export] publishes the method to Java under its own name so Android can invoke it by
        /// name with the tapped view.
        /// </summary>
        [Export]
        public void onTapRoadhouse(View v)
        {
            MainActivity.NavigateToActivity("stores");

            Finish();
        }

        private bool checkEmail(String email)
        {
            // Accepts a local part of dot-joined runs of word characters and listed symbols, an @,
            // then either dot-separated domain labels ending in two to six letters or four dotted
            // groups of one to three digits with an optional colon and port of up to five digits.
            return EMAIL_ADDRESS_PATTERN.IsMatch(email);
        }

        [Export]
        public async void sendForm(View image)
        {
            EditText emailView = FindViewById<EditText>(Resource.Id.email);
            EditText confirmEmailView = FindViewById<EditText>(Resource.Id.confirmEmail);
            EditText firstNameView = FindViewById<EditText>(Resource.Id.firstName);
            EditText lastNameView = FindViewById<EditText>(Resource.Id.lastName);
            CheckBox hasKidsView = FindViewById<CheckBox>(Resource.Id.hasKids);
            ImageView submitButton = FindViewById<ImageView>(Resource.Id.eclubSubmitButton);

            String email = emailView.Text;
            String confirmEmail = confirmEmailView.Text;
            String firstName = firstNameView.Text;
            String lastName = lastNameView.Text;
            String birthday = birthdayField.Text;
            String hasKids = hasKidsView.Checked ? "yes" : "no";

            using (AlertDialog dialog = new AlertDialog.Builder(this).Create())
            {
                try
                {
                    // The button stays disabled through validation and the awaited submit; the
                    // finally block re-enables it on every exit, early returns and exceptions
                    // included.
                    submitButton.Enabled = false;
                    // One dialog serves every outcome; each branch sets the title and message
                    // before showing it, and the success branch replaces this OK handler.
                    dialog.SetButton("OK", (sender, args) => ((AlertDialog)sender).Dismiss());

                    //check if valid email
                    if (!checkEmail(email))
                    {
                        Android.Util.Log.Debug("FIELDSTONE", "Email is: " + email);
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("Must be a valid E-mail address");
                        dialog.Show();

                        return;
                    }
                    // Equals is case-sensitive, so addresses that differ only in letter case count
                    // as mismatched.
                    if (!email.Equals(confirmEmail))
                    {
                        Android.Util.Log.Debug("FIELDSTONE", "Email is: " + email + " Confirm Email is: " + confirmEmail);
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("E-mail addresses must match");
                        dialog.Show();

                        return;
                    }
                    if (String.IsNullOrWhiteSpace(firstName))
                    {
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("First name is required");
                        dialog.Show();

                        return;
                    }
                    if (String.IsNullOrWhiteSpace(lastName))
                    {
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("Last name is required");
                        dialog.Show();

                        return;
                    }
                    if (String.IsNullOrWhiteSpace(birthday))
                    {
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("Birthday is required");
                        dialog.Show();

                        return;
                    }
                    DateTime birthdayDate;
                    if (DateTime.TryParse(birthday, out birthdayDate))
                    {
                        // Rejects anyone not yet 13: the cutoff is tomorrow's date thirteen years
                        // back, so a birthday exactly thirteen years before today passes and one a
                        // day later fails.
                        if (birthdayDate >= DateTime.Today.AddDays(1).AddYears(-13))
                        {
                            dialog.SetTitle("Invalid");
                            dialog.SetMessage("You must be at least 13 years old to sign up for the eClub");
                            dialog.Show();

                            return;
                        }
                        else
                        {
                            // Re-formats whatever TryParse accepted, so the proxy gets yyyy/MM/dd
                            // however the date was typed.
                            birthday = birthdayDate.ToString("yyyy/MM/dd");
                        }
                    }
                    else
                    {
                        dialog.SetTitle("Invalid");
                        dialog.SetMessage("Please eneter a valid date. Example " + DateTime.Now.ToString("yyyy/MM/dd"));
                        dialog.Show();

                        return;
                    }


                    //check if connection
                    if (MainActivity.HaveInternet(this.ApplicationContext))
                    {
                        //send data
                        int storeId = 0;
                        // A non-numeric saved id leaves storeId at 0, which is what gets sent and,
                        // on success, stored in signedUpForEclub.
                        Int32.TryParse(this.storeId, out storeId);


                        GarsaTecMobile.Data.TRH_Proxy.TRH_Proxy proxy = new GarsaTecMobile.Data.TRH_Proxy.TRH_Proxy();
                        // Runs on a background thread, so the screen stays free until the answer
                        // comes back here, with the submit button still disabled.
                        bool success = await System.Threading.Tasks.Task.Run(() => proxy.eClubSubmitted(email, firstName, lastName, birthday, hasKids, storeId, false));

                        Android.Util.Log.Debug("FIELDSTONE", "eClubSubmitted Result: " + success);

                        if (success)
                        {
                            ISharedPreferences storeIdStore = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);
                            ISharedPreferencesEditor storeIdEdit = storeIdStore.Edit();
                            // Stores the restaurant number as the signed-up flag, which
                            // checkAlreadyPosted compares with zero.
                            storeIdEdit.PutInt("signedUpForEclub", storeId);
                            storeIdEdit.Commit();

                            dialog.SetTitle("Thanks!");
                            dialog.SetMessage("Thanks for joining our E Club. Stay tuned to your inbox for deals and info!");
                            // Replaces the plain OK handler so that dismissing the thanks message
                            // also moves to the roadhouse screen and finishes this activity.
                            dialog.SetButton("OK", (sender, args) =>
                            {
                                ((AlertDialog)sender).Dismiss();

                                MainActivity.NavigateToActivity("roadhouse");

                                Finish();
                            });
                            dialog.Show();
                        }
                        else
                        {
                            dialog.SetTitle("Issue!");
                            dialog.SetMessage("There was an issue submitting your entry. Please try again");
                            dialog.Show();
                        }
                    }
                    else
                    {
                        dialog.SetTitle("No Network!");
                        dialog.SetMessage(GetString(Resource.String.no_network));
                        dialog.Show();
                    }
                }
                catch (System.Exception e)
                {
                    dialog.SetTitle("Error!");
                    // Exceptions from the background submit surface here through the await, and
                    // their message is shown to the user.
                    dialog.SetMessage("There was an error while signing you up to the eClub! Please try again. Error: " + e.Message);
                    dialog.Show();
                }
                finally
                {
                    submitButton.Enabled = true;
                }
            }
        }
    }
}
