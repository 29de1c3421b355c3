/*
 * Holds a short-lived text label that drifts upward: the constructor scales a touch point into
 * draw coordinates, each Update moves it up by speed and counts one call, and IsCompleted reports
 * when the count passes the duration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGame1
{
	class FlyText
	{
		private string text;
		private Color drawColor;
		private int displayCounter;
		private float positionX;
		private float positionY;
		private int maxDisplayCount = 30;
		private float speed = 0.3f;
		
		public bool IsCompleted
		{
			get{
				// The test is strict, so with displayFor 30 this becomes true after the 31st
				// Update.
				return displayCounter > maxDisplayCount;}
		}
		
		public string Text
		{
			get{return text;}
		}
		public Color TextColor
		{
			get{return drawColor;}
		}
		
		public float X
		{
			get{return positionX;}
		}
		public float Y
		{
			get{return positionY;}
		}
		public FlyText (int x, int y, string displayText, Color fontColor, int displayFor, float touchScaleX, float touchScaleY )
		{
			positionX = x*touchScaleX;
			positionY = y*touchScaleY;
			text = displayText;
			drawColor = fontColor;
			displayCounter = 0;
			maxDisplayCount = displayFor;
		}
		
		public void Update()
		{
			positionY -= speed;
			displayCounter ++;
		}
	}
}
