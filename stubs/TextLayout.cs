// Stand-in for the framework's text layout (kairo.unity.ui.TextLayout): breaks a message into
// lines that fit the box, measured with the Graphics' font, and draws them top down.
namespace kairo.unity.ui
{
	public static class TextLayout
	{
		/// <summary>
		/// Draws text in the box x, y, w, h in the given colour, as many lines as fit in h. The
		/// two trailing ints are taken as the one caller passes them; it shows no use of them.
		/// </summary>
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int option1, int option2)
		{
			Font font = g.GetFont();
			g.SetColor(color);
			int lines = 0;
			string line = "";
			for (int i = 0; i <= text.Length; i++)
			{
				bool end = i == text.Length || text[i] == '\n';
				if (!end && font.StringWidthF(line + text[i]) <= w)
				{
					line += text[i];
					continue;
				}
				if ((lines + 1) * font.size_ > h)
				{
					return;
				}
				g.DrawString(line, x, y + lines * font.size_);
				lines++;
				line = end ? "" : text[i].ToString();
			}
		}
	}
}
