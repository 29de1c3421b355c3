/*
 * Declares an activity whose creation only runs the base Android setup, with no layout or
 * behaviour of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using BeldeLia;

namespace BeldeLia
{
    [Activity(Label = "My Activity")]
    public class TempActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }    
    }
}
