/*
 * Reads Assets/stores.txt line by line, splits each line on commas and keeps the fields, while
 * field 1 of each line becomes a row of the list. Tapping a row saves that store's fields 0, 1 and
 * 2 as storeId, storeName and storePhone in GarsaTecPreferences, opens the roadhouse screen
 * through MainActivity and closes this list.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using BeldeLia;

namespace com.ralvatro.garsatec
{
    /// <summary>
    /// Lists the restaurants of Assets/stores.txt (number, name, phone a line) in neon rows;
    /// choosing one makes it the user's roadhouse.
    /// </summary>
    [Activity(Label = "Stores", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class StoresActivity : ListActivity
    {
        /// <summary>
        /// Kept in file order, the same order as the row names, so a row's position indexes its
        /// fields here.
        /// </summary>
        List<string[]> stores = new List<string[]>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivity.tracker.TrackPageView("stores", "/storesView");

            List<String> names = new List<String>();
            using (StreamReader reader = new StreamReader(Assets.Open("stores.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Each line needs at least three comma-separated fields, since fields 1 and 2
                    // are read; a shorter line throws an index error.
                    string[] store = line.Split(',');
                    stores.Add(store);
                    names.Add(store[1]);
                }
            }

            ListAdapter = new MenuAdapter(names, this);
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            string[] store = stores[position];

            ISharedPreferencesEditor storeEdit = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private).Edit();
            storeEdit.PutString("storeId", store[0]);
            storeEdit.PutString("storeName", store[1]);
            storeEdit.PutString("storePhone", store[2]);
            // Commit writes the choice before the next screen is started below.
            storeEdit.Commit();

            MainActivity.NavigateToActivity("roadhouse");

            // Finishing keeps this list off the back stack, so Back from the roadhouse screen
            // returns to the main screen.
            Finish();
        }
    }
}
