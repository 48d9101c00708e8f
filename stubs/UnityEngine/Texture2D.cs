// Part of the UnityEngine stand-in for the engine that can't be had here: an image with real pixels, row by row from the bottom left.
using System;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color[] mPixels;
		int mWidth;

		public Texture2D(int width, int height)
		{
			mPixels = new Color[width * height];
			mWidth = width;
		}

		public Color GetPixel(int x, int y) { return mPixels[y * mWidth + x]; }
		public void SetPixel(int x, int y, Color color) { mPixels[y * mWidth + x] = color; }
		public Color[] GetPixels() { return (Color[])mPixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, mPixels, mPixels.Length); }

		// colors holds the block row by row, blockWidth to a row.
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) mPixels[(y + j) * mWidth + x + i] = colors[j * blockWidth + i];
		}

		// Nothing to upload here.
		public void Apply() { }
	}
}
