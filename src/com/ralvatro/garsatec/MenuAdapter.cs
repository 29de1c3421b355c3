/*
 * Supplies menu rows from a string array or list. The base ArrayAdapter inflates
 * menu_list_item_neon and puts each string in menuItemTextView, and GetView then gives the row's
 * menuLayoutBackground a neon border chosen by its position. The item count is captured once in
 * the constructor and drives those choices.
 */
using System;
using System.Collections.Generic;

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
    public class MenuAdapter : ArrayAdapter<String>
    {
        String[] itemsArray;
        List<String> itemsList;
        int numItems;

        public MenuAdapter(String[] itemsArray, Context context)
            : base(context, Resource.Layout.menu_list_item_neon, Resource.Id.menuItemTextView, itemsArray)
        {
            this.itemsArray = itemsArray;
            // GetView compares positions with this count, which is taken once at construction.
            numItems = itemsArray.Length;
    
        }
        public MenuAdapter(List<String> itemsList, Context context)
                : base(context, Resource.Layout.menu_list_item_neon, Resource.Id.menuItemTextView, itemsList)
        {
            this.itemsList = itemsList;
            numItems = itemsList.Count;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = base.GetView(position, convertView, parent);
            LinearLayout menuLayoutBackground = (LinearLayout)v.FindViewById(Resource.Id.menuLayoutBackground);
            // Example with four items: row 0 gets the red top border, rows 1 and 2 get dark-red
            // and red sides, and row 3, being odd, gets the dark-red bottom. A single item gets
            // the large dark box because it is both first and last.
            if (position == 0)
            {
                if (numItems > 1)
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_top_red);
                }
                else
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_dark_box_lg);
                }
            }
            else if (position == numItems - 1)
            {
                // Last rows alternate shades by parity like the middle rows, so the bottom border
                // matches the colour its position would otherwise have had.
                if (position % 2 == 1)
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_bottom_dark_red);
                }
                else
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_bottom_red);
                }
            }
            else
            {
                if (position % 2 == 1)
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_side_dark_red);
                }
                else
                {
                    menuLayoutBackground.SetBackgroundResource(Resource.Drawable.neon_border_side_red);
                }
            }
            
            return v;
        }
    }
    
}
