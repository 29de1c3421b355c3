/*
 * Maps rectangles from a base layout into screen space with shared static X and Y scale factors;
 * callers set those factors, and every sizing and hit test here reads them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace LeapFrog
{
	public static class Extensions
	{
		public static float screenScaleX = 1f;
		public static float screenScaleY= 1f;
		
		private static Rectangle testRec = Rectangle.Empty;
		
		public static int ScaledHeight(this Rectangle toScale)
		{
			return (int)(toScale.Height*screenScaleY);
		}
		
		public static int ScaledWidth(this Rectangle toScale)
		{
			return (int)(toScale.Width*screenScaleX);
		}
		
		/// <summary>
		/// Scales the rectangle's position and size, then tests the unscaled point against it; with
		/// X 10, Width 5 and scale 2 it spans x 20 to 29.
		/// </summary>
		public static bool ScaledContains(this Rectangle rect, int x, int y)
		{
			testRec.Height = (int)(rect.Height*screenScaleY);
			testRec.Width = (int)(rect.Width*screenScaleX);
			testRec.X = (int)(rect.X*screenScaleX);
			testRec.Y=(int)(rect.Y*screenScaleY);
			return testRec.Contains(x,y);
		}
		
	}
}
