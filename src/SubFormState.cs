namespace form
{
	using Graphics = kairo.unity.ui.Graphics;

	/// <summary>
	/// A sub-window of the game: a message dialog (types 1, 2, 7), a menu (3, 4, TYPE_SAVE_MENU),
	/// the test dialog (TYPE_TEST) or the game screen (9). Its form id is 4.
	/// </summary>
	public partial class SubForm
	{
		public const int CONFIG_QUALITY = 0;
		public const int CONFIG_SPEED = 1;
		public const int CONFIG_BGM = 2;
		public const int CONFIG_SE = 3;
		public const int CONFIG_CURRENCY = 4;
		public const int CONFIG_ORIENTATION = 5;
		public static readonly string[] CONFIG_NAMES = { "画質", "速度", "BGM", "効果音", "通貨", "画面" };
		// The keys of the settings in save_.ints.
		public static readonly int[] CONFIG_VALUES = { 3, 4, 5, 6, 7, 8 };
		public static readonly string[][] CONFIG_VALUE_NAMES =
		{
			new[] { "速度優先", "画質優先" }, new[] { "高速", "標準" }, new string[0], new string[0],
			new[] { "円", "ドル" }, new[] { "回転", "固定" }
		};
		// Speed stores 1 for its first option, the fast one.
		public static readonly bool[] CONFIG_VALUE_REVERSE = { false, true, false, false, false, false };

		public int type_;
		public string text_;
		public string[] selectButtons_;
		public int select_;
		public int scrollValue_;
		public int saveState_;
		public int wait_;
		public bool untilActiveHide_;
		public bool touchBuildDrag_;
		public int TSubMenuX;
		public int TSubMenuY;

		public SubForm(int type, string text = "", params string[] selectButtons)
		{
			id_ = 4;
			type_ = type;
			text_ = text;
			selectButtons_ = selectButtons;
		}

		/// <summary>
		/// A frame: counts it, counts wait_ down, shows the form once it is active, and draws it.
		/// </summary>
		public override void Draw(Graphics g)
		{
			frame_++;
			loopCounter_++;
			if (wait_ > 0)
			{
				wait_--;
			}
			if (untilActiveHide_ && Active())
			{
				untilActiveHide_ = false;
			}
			_draw(g);
		}

		public bool IsMenu()
		{
			return type_ == 3 || type_ == 4 || type_ == TYPE_SAVE_MENU;
		}

		public bool Active()
		{
			return apdat_.IsTopForm(this);
		}

		/// <summary>
		/// The menu of a type-3 (n = 0) or type-4 (n = 1) form; both stand in one place.
		/// </summary>
		public void DrawMenu(Graphics g, int n)
		{
			DrawMenu(g, selectButtons_, 150, 160, select_);
		}

		// The draws of the remaining screens, which are not part of this source.
		private void _draw2(Graphics g) { }
		private void _draw3(Graphics g) { }
		private void _draw4(Graphics g) { }
		private void _draw5(Graphics g) { }
		private void _draw6(Graphics g) { }
		private void _draw7(Graphics g) { }
		private void _draw8(Graphics g) { }
		private void _draw9(Graphics g) { }
	}
}
