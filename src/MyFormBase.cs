namespace form
{
	using AppData = main.AppData;
	using App = kairo.unity.App;
	using Canvas = kairo.unity.ui.Canvas;
	using FormManager = kairo.unity.form.FormManager;
	using Font = kairo.unity.ui.Font;
	using GameView = surface.GameView;
	using Graphics = kairo.unity.ui.Graphics;
	using Language = kairo.unity.util.Language;

	/// <summary>
	/// The base of the game's forms: layout constants, text helpers, settings and menus.
	/// </summary>
	public class MyFormBase : kairo.unity.form.FormBase
	{
		public const int TITLE_HEIGHT = 18;
		public const int TYPE_SAVE_MENU = 12;
		public const int TYPE_TEST = 20;
		// Indices into a settings window's DEF array: top, right, bottom, left of the window, two
		// sizes, then top, right, bottom, left of its box.
		public const int WNDRET_BOX_TOP = 6;
		public const int WNDRET_BOX_RIGHT = 7;
		public const int WNDRET_BOX_BOTTOM = 8;
		public const int WNDRET_BOX_LEFT = 9;
		// A touch value made by Tv carries this bit, the setting key and the value to write.
		private const int TV_FLAG = 0x40000000;

		public AppData apdat_;
		public GameView view_;
		public FormManager formMan_;
		public Canvas canvas_;
		public App app_;
		public int frame_;
		public int loopCounter_;

		/// <summary>
		/// The font a spec such as "11,+14,,2" names; its first field is the size.
		/// </summary>
		public static Font LF(string spec)
		{
			return new Font(int.Parse(spec.Split(',')[0]));
		}

		/// <summary>
		/// The text to show. There is no translation table, so it comes back as given.
		/// </summary>
		public static string LT(string text)
		{
			return text;
		}

		public static string LT(string text, int n)
		{
			return LT(text).Replace("<0>", n.ToString());
		}

		/// <summary>
		/// The money text of value counted in unit (万 is ten thousand yen), in yen or, when the
		/// currency setting says so, in dollars at ¥100 = $1.
		/// </summary>
		public static string YEN(string unit, int value)
		{
			if (AppData.instance_.save_.ints[SubForm.CONFIG_VALUES[SubForm.CONFIG_CURRENCY]] == 1)
			{
				long yen = unit == "万" ? value * 10000L : value;
				return "$" + yen / 100;
			}
			return value + unit + "円";
		}

		public static bool Jp()
		{
			return Language.GetLanguageCode() == "ja-JP";
		}

		/// <summary>
		/// The current value of setting key, or def where there is no such setting.
		/// </summary>
		public int GetTouchValue(int key, int def)
		{
			int[] ints = apdat_.save_.ints;
			return key >= 0 && key < ints.Length ? ints[key] : def;
		}

		/// <summary>
		/// One touch value that writes value (which may be -1) into setting key when tapped.
		/// </summary>
		public int Tv(int key, int value)
		{
			return TV_FLAG | key << 16 | value & 0xFFFF;
		}

		public override void Touch(int type, int value)
		{
			if ((value & TV_FLAG) != 0)
			{
				apdat_.save_.ints[(value & ~TV_FLAG) >> 16] = (short)(value & 0xFFFF);
			}
		}

		/// <summary>
		/// The y of the first line of help text under the settings box.
		/// </summary>
		public int GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 6;
		}

		/// <summary>
		/// A menu of rows 27 px high plus 3, the cursor's row highlighted. Each row is a touch
		/// area whose value is 0x20000 | row.
		/// </summary>
		public void DrawMenu(Graphics g, string[] items, int x, int y, int cursor)
		{
			float w = 0;
			foreach (string item in items)
			{
				w = System.Math.Max(w, g.GetFont().StringWidthF(item));
			}
			int width = (int)w + 16;
			g.SetColor(254, 233, 191);
			g.FillRect(x, y, width, 3 + items.Length * 27);
			for (int i = 0; i < items.Length; i++)
			{
				if (i == cursor)
				{
					g.SetColor(251, 179, 36);
					g.FillRect(x + 2, y + 3 + 27 * i, width - 4, 24);
				}
				g.SetColor(60, 40, 20);
				g.DrawString(items[i], x + 8, y + 3 + 27 * i + 6);
				GameView.AddTouch(g, 2, x, y + 3 + 27 * i, width, 27, 0x20000 | i);
			}
		}
	}
}
