/*
 * Checks the store picker and the store screen through a simulated device, and checks which neon
 * border the menu adapter gives each row. Choosing a store must save its id and phone to
 * preferences, show the store screen, and remove the picker from the activity stack. Opening the
 * store screen with no saved store leads back to the picker instead.
 */
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using BeldeLia;
using com.ralvatro.garsatec;
using Xunit;

namespace Tests.App
{
    public class StoresTests
    {
        [Fact]
        public void ChoosingAStoreSavesItAndOpensMyRoadhouse()
        {
            using (var device = new Device())
            {
                device.Tap("btn_stores");
                // The top activity is cast to ListActivity so its adapter's row count can be read;
                // the list is expected to hold 5 stores.
                Assert.Equal(5, ((ListActivity)device.Top).ListAdapter.Count);
                device.TapRow(3);

                // The test expects the row tapped at index 3 to save store id "4" along with that
                // store's phone.
                Assert.Equal("4", device.Preferences.GetString("storeId", null));
                Assert.Equal("555-0104", device.Preferences.GetString("storePhone", null));
                Assert.True(device.Shows<MyRoadhouseActivity>());
                // Holds is checked as well as Shows, so the picker must be finished rather than
                // just covered by the store screen.
                Assert.False(device.Holds<StoresActivity>());
                Assert.Equal("Oak Grove", device.View<TextView>("textDisplayName").Text);
                Assert.Equal("555-0104", device.View<TextView>("textPhone").Text);
            }
        }

        [Fact]
        public void MyRoadhouseWithoutAStoreLeadsToStores()
        {
            using (var device = new Device())
            {
                device.Tap("btn_my_roadhouse");
                // With no store saved, the store screen is expected to have no display-name view
                // at all.
                Assert.Null(device.View<TextView>("textDisplayName"));
                device.Tap("linearLayoutSelectRoadhouse");
                Assert.True(device.Shows<StoresActivity>());
                Assert.False(device.Holds<MyRoadhouseActivity>());
            }
        }

        /// <summary>
        /// Builds a row with no recycled view and no parent, then turns its background resource id
        /// back into a drawable name, so the asserts compare names rather than generated ids.
        /// </summary>
        static string Border(MenuAdapter menu, int position)
        {
            var row = menu.GetView(position, null, null);
            return ActivityHost.ResourceName("Drawable", row.FindViewById(Resource.Id.menuLayoutBackground).BackgroundResource);
        }

        [Fact]
        public void MenuRowsGetTheirNeonBorderByPlace()
        {
            using (var device = new Device())
            {
                Assert.Equal("neon_border_dark_box_lg", Border(new MenuAdapter(new[] { "one" }, device.Top), 0));

                var four = new MenuAdapter(new List<string> { "a", "b", "c", "d" }, device.Top);
                Assert.Equal("neon_border_top_red", Border(four, 0));
                // Middle rows alternate by position: odd indexes get the dark side border and even
                // indexes the plain one.
                Assert.Equal("neon_border_side_dark_red", Border(four, 1));
                Assert.Equal("neon_border_side_red", Border(four, 2));
                Assert.Equal("neon_border_bottom_dark_red", Border(four, 3));
                // The bottom row follows the same rule: index 2 in a three-row menu is plain red,
                // while index 3 in the four-row menu is dark.
                Assert.Equal("neon_border_bottom_red", Border(new MenuAdapter(new[] { "a", "b", "c" }, device.Top), 2));
                Assert.Equal("c", four.GetView(2, null, null).FindViewById<TextView>(Resource.Id.menuItemTextView).Text);
            }
        }
    }
}
