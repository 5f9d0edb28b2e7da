// Stand-in for the framework's renderer (kairo.unity.ui.Graphics). No pixels: it keeps the
// colour, origin, clip, render mode and font, and writes each draw call as one line of text:
// the call, its screen position after the origin, its size, the colour, and its text or image.
using System.Globalization;
using System.IO;

namespace kairo.unity.ui
{
	public class Graphics
	{
		private readonly TextWriter writer_;
		private readonly Font font_ = new Font(12);
		private int color_;
		private int originX_;
		private int originY_;
		public int[] clip_;
		public int[] renderMode_ = { 0, 255, 0 };

		public Graphics(TextWriter writer = null)
		{
			writer_ = writer ?? System.Console.Out;
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF);
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetClip(int x, int y, int w, int h)
		{
			clip_ = new[] { x + originX_, y + originY_, w, h };
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		public void SetRenderMode(int mode, int src, int dst)
		{
			renderMode_ = new[] { mode, src, dst };
		}

		public Font GetFont()
		{
			return font_;
		}

		public void FillRect(float x, float y, float w, float h)
		{
			Write("FillRect", x, y, w, h, "");
		}

		public void DrawRect(float x, float y, float w, float h)
		{
			Write("DrawRect", x, y, w, h, "");
		}

		public void DrawString(string text, float x, float y, int anchor = 0)
		{
			DrawString(font_, text, x, y, anchor);
		}

		public void DrawString(int value, float x, float y, int anchor = 0)
		{
			DrawString(font_, value.ToString(), x, y, anchor);
		}

		public void DrawString(Font font, string text, float x, float y, int anchor = 0)
		{
			Write("DrawString", x, y, font.StringWidthF(text), font.size_, text);
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int sw, int sh)
		{
			Write("DrawImage", x, y, sw, sh, img.name_ + "[" + sx + "," + sy + "]");
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh)
		{
			Write("DrawScaledImage", x, y, w, h, img.name_ + "[" + sx + "," + sy + "]");
		}

		private void Write(string call, float x, float y, float w, float h, string text)
		{
			writer_.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1},{2} {3}x{4} #{5:X6} {6}",
				call, x + originX_, y + originY_, w, h, color_, text).TrimEnd());
		}
	}
}
