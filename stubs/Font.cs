// Stand-in for the framework's font (kairo.unity.ui.Font): a size, and text measured from it.
namespace kairo.unity.ui
{
	public class Font
	{
		public readonly int size_;

		public Font(int size)
		{
			size_ = size;
		}

		/// <summary>
		/// Full-width characters are one size wide, the others (ASCII, half-width kana) half.
		/// </summary>
		public float StringWidthF(string text)
		{
			float w = 0;
			foreach (char c in text)
			{
				w += (c < 0x100 || (c >= 0xFF61 && c <= 0xFF9F)) ? size_ / 2f : size_;
			}
			return w;
		}
	}
}
