namespace main
{
	using FormBase = kairo.unity.form.FormBase;
	using FormManager = kairo.unity.form.FormManager;
	using Graphics = kairo.unity.ui.Graphics;
	using Image = kairo.unity.ui.Image;

	/// <summary>
	/// The game's shared data: common sprites, the save data, and the form stack.
	/// </summary>
	public class AppData
	{
		/// <summary>
		/// The AppData of the running game, for the static text helpers.
		/// </summary>
		public static AppData instance_;

		public ResCom resCom_ = new ResCom();
		public SaveData save_ = new SaveData();
		public SaveData sysSave_ = new SaveData();
		public FormManager formMan_;

		public AppData()
		{
			instance_ = this;
		}

		public bool IsTopForm(FormBase form)
		{
			return formMan_.GetTopForm() == form;
		}

		/// <summary>
		/// Splits left..right into parts equal parts, gap px apart, and gives {x0, x1} of part index.
		/// </summary>
		public int[] GetEvenlyDivisionArea(int left, int right, int parts, int index, int gap)
		{
			int w = (right - left - gap * (parts - 1)) / parts;
			int x0 = left + (w + gap) * index;
			return new int[] { x0, x0 + w };
		}

		public static int ClampMin(int v, int min)
		{
			return v < min ? min : v;
		}
	}

	public class ResCom
	{
		/// <summary>
		/// Arrow sprite sheets.
		/// </summary>
		public Image[] seb = new Image[1];

		public void DrawSeb(Graphics g, int x, int y, int sheet, int frame)
		{
			Image img = seb[sheet];
			g.DrawImage(img, x, y, img.frameWidth_ * frame, 0, img.frameWidth_, img.frameHeight_);
		}
	}

	public class SaveData
	{
		public int[] ints = new int[16];
	}
}
