// Stand-in for the page-view tracker service, which can't be had here: each page view is logged.
using Android.Util;

namespace Analytics
{
    public class PageTracker
    {
        public void TrackPageView(string title, string url)
        {
            Log.Debug("Analytics", "page view: " + title + " " + url);
        }
    }
}
