namespace surface
{
	using System.Collections.Generic;
	using FormBase = kairo.unity.form.FormBase;
	using Graphics = kairo.unity.ui.Graphics;
	using Image = kairo.unity.ui.Image;
	using TouchOption = kairo.unity.surface.TouchOption;

	/// <summary>
	/// The game screen: its size, and the touch areas that the current frame registered.
	/// </summary>
	public class GameView
	{
		public class TouchArea
		{
			public int type_;
			public int value_;
			public int[] rect_;
			public TouchOption option_;

			/// <summary>
			/// An area with no rectangle holds every point; a Margin widens the box.
			/// </summary>
			public bool Contains(int x, int y)
			{
				if (rect_ == null)
				{
					return true;
				}
				int[] m = option_ != null ? option_.margin_ : new int[4];
				return x >= rect_[0] - m[0] && x < rect_[0] + rect_[2] + m[2]
					&& y >= rect_[1] - m[1] && y < rect_[1] + rect_[3] + m[3];
			}
		}

		private static readonly List<TouchArea> touches_ = new List<TouchArea>();
		private readonly HashSet<int> touched_ = new HashSet<int>();
		private readonly int width_;
		private readonly int height_;
		private readonly int sideSoftWidth_;

		public GameView(int width, int height, int sideSoftWidth)
		{
			width_ = width;
			height_ = height;
			sideSoftWidth_ = sideSoftWidth;
		}

		public int GetGameWidth()
		{
			return width_;
		}

		public int GetGameHeight()
		{
			return height_;
		}

		public int GetSideSoftWidth()
		{
			return sideSoftWidth_;
		}

		public static List<TouchArea> GetTouches()
		{
			return touches_;
		}

		public static void ClearTouch()
		{
			touches_.Clear();
		}

		public static void AddTouch(int type)
		{
			AddTouch(type, 0, null);
		}

		public static void AddTouch(int type, int value, TouchOption option)
		{
			touches_.Add(new TouchArea { type_ = type, value_ = value, option_ = option });
		}

		/// <summary>
		/// A rectangle in the Graphics' coordinates, registered on the screen after its origin.
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, int w, int h, int value, TouchOption option = null)
		{
			int[] rect = { x + g.GetOriginX(), y + g.GetOriginY(), w, h };
			touches_.Add(new TouchArea { type_ = type, value_ = value, rect_ = rect, option_ = option });
		}

		/// <summary>
		/// The box of one frame of an image drawn at x, y.
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, Image img, int frame, int value, TouchOption option = null)
		{
			AddTouch(g, type, x, y, img.frameWidth_, img.frameHeight_, value, option);
		}

		/// <summary>
		/// True until a touch of this type has come in.
		/// </summary>
		public bool CheckFirstTouch(int type)
		{
			return !touched_.Contains(type);
		}

		/// <summary>
		/// A touch at x, y: the last area registered that holds the point takes it, and its type
		/// and value go to the top form. Returns that area, or null.
		/// </summary>
		public TouchArea Touch(int x, int y, FormBase top)
		{
			for (int i = touches_.Count - 1; i >= 0; i--)
			{
				TouchArea area = touches_[i];
				if (area.Contains(x, y))
				{
					touched_.Add(area.type_);
					top.Touch(area.type_, area.value_);
					return area;
				}
			}
			return null;
		}
	}
}
