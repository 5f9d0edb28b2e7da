namespace form
{
	using Graphics = kairo.unity.ui.Graphics;
	using Image = kairo.unity.ui.Image;

	/// <summary>
	/// The game's state and tables that the screens read, and the parts that draw them. The rest
	/// of the game fills the tables; Init sets a new game.
	/// </summary>
	public partial class GameForm
	{
		public const int TABLE = 128;
		public const int MAP = 128;

		public static int TownScale, TownIndex;
		// Cursor and paging
		public static int StatusX, StatusY, FormX, FormY, FormPageNow, FormPageMax, ListMax;
		public static int[] List;
		// Menus
		public static int ModeMenu, ModeForm, MenuListMax, MenuSubY;
		public static int[] MenuList, MenuTime;
		public static readonly string[] MenuName = { "建設", "開催", "アイテム", "人材", "データ", "システム" };
		// Buildings
		public static int KentikuMax, KentikuMaxKenkyu;
		public static int[] KentikuHakkenNew, KentikuHakkutuNew, KentikuTimeKenkyu, KentikuEnabled, KentikuFormX,
			KentikuGraph, KentikuPoint, KentikuPointIndex, KentikuHX, KentikuHY, KentikuZX, KentikuZY,
			KentikuBillMax, KentikuMode, KentikuAisyo, KentikuHiyou;
		public static int[][] KentikuShort;
		public static string[] KentikuName;
		// Tournaments
		public static int TaikaiMax, TaikaiZikkoIndex, TaikaiZikkoTimeDay;
		public static int[] TaikaiHakkenNew, TaikaiFace, TaikaiBody;
		public static string[] TaikaiName;
		// Items
		public static int ItemMax, ItemDevNow, ItemDevMax, ItemDevIndex;
		public static int[] ItemHakkenNew, ItemGraph;
		public static string[] ItemName;
		// Jobs, specialties, research and companies
		public static int JobMax, SenmonMax;
		public static int[] JobHakkenNew, SenmonHakkenNew, KenkyuPoint, KenkyuPointMax, KaishaPListMax;
		public static readonly string[] KenkyuName = { "建築", "産業", "商業", "文化" };
		// Time
		public static int TimeDay, KeyAnimeT;
		public static readonly int[] WalkAnime = { 0, 1, 0, 2 };
		// Map
		public static int MapMaxX, MapMaxY, CameraX, CameraY, PointerX, PointerY, scale_, RefreshMode;
		public static int VIEW_W = 240;
		// The map view's height under the 23-px bar of a 240 x 320 screen.
		public static int VIEW_H = 297;
		public static int[][] MapTakasa, MapIndex, MapData;
		public static int[] BillKentiku;
		public static readonly string[] MapName = { "みどり町", "さくら町", "みなと町", "ひかり市", "あおば市" };
		// Images
		public static Image[] imgInterface, imgBill;
		public static Image imgMain, imgDataIcon, imgItem, imgSeason, imgNum, imgFace, imgBody;

		/// <summary>
		/// A new game: counts at 0, no tournament running, the side menu shown, empty tables.
		/// </summary>
		public static void Init()
		{
			TownScale = TownIndex = StatusX = StatusY = FormX = FormY = FormPageNow = FormPageMax = ListMax = 0;
			ModeForm = MenuListMax = MenuSubY = KentikuMax = TaikaiMax = ItemMax = JobMax = SenmonMax = 0;
			ItemDevNow = ItemDevMax = ItemDevIndex = TaikaiZikkoTimeDay = TimeDay = KeyAnimeT = 0;
			MapMaxX = MapMaxY = CameraX = CameraY = PointerX = PointerY = RefreshMode = 0;
			ModeMenu = 1;
			TaikaiZikkoIndex = -1;
			KentikuMaxKenkyu = 100;
			scale_ = 100;
			KenkyuPoint = new int[4];
			KenkyuPointMax = new int[] { 100, 100, 100, 100 };
			MenuList = new int[MenuName.Length];
			MenuTime = new int[2];
			List = new int[TABLE];
			KentikuHakkenNew = new int[TABLE]; KentikuHakkutuNew = new int[TABLE]; KentikuTimeKenkyu = new int[TABLE];
			KentikuEnabled = new int[TABLE]; KentikuFormX = new int[TABLE]; KentikuGraph = new int[TABLE];
			KentikuPoint = new int[TABLE]; KentikuPointIndex = new int[TABLE]; KentikuHX = new int[TABLE];
			KentikuHY = new int[TABLE]; KentikuZX = new int[TABLE]; KentikuZY = new int[TABLE];
			KentikuBillMax = new int[TABLE]; KentikuMode = new int[TABLE]; KentikuAisyo = new int[TABLE];
			KentikuHiyou = new int[TABLE]; KentikuShort = Grid(TABLE, 2); KentikuName = new string[TABLE];
			TaikaiHakkenNew = new int[TABLE]; TaikaiFace = new int[TABLE]; TaikaiBody = new int[TABLE];
			TaikaiName = new string[TABLE];
			ItemHakkenNew = new int[TABLE]; ItemGraph = new int[TABLE]; ItemName = new string[TABLE];
			JobHakkenNew = new int[TABLE]; SenmonHakkenNew = new int[TABLE]; KaishaPListMax = new int[TABLE];
			MapTakasa = Grid(MAP, MAP); MapIndex = Grid(MAP, MAP); MapData = Grid(MAP, MAP);
			BillKentiku = new int[MAP * MAP];
		}

		private static int[][] Grid(int n, int m)
		{
			int[][] grid = new int[n][];
			for (int i = 0; i < n; i++)
			{
				grid[i] = new int[m];
			}
			return grid;
		}

		/// <summary>
		/// A window frame w x h centred in the 240-px layout, with its title.
		/// </summary>
		public static void DrawWindow(Graphics g, int w, int h, int style, string title)
		{
			int x = (240 - w) / 2;
			int y = (240 - h) / 2;
			g.SetColor(66, 75, 95);
			g.FillRect(x, y, w, h);
			g.SetColor(215, 222, 234);
			g.FillRect(x + 2, y + TITLE_HEIGHT, w - 4, h - TITLE_HEIGHT - 2);
			g.SetColor(242, 241, 239);
			g.DrawString(title, x + 6, y + 3);
		}

		/// <summary>
		/// The inner box between two corners.
		/// </summary>
		public static void DrawBox(Graphics g, int x1, int y1, int x2, int y2)
		{
			g.SetColor(248, 249, 251);
			g.FillRect(x1, y1, x2 - x1, y2 - y1);
			g.SetColor(193, 208, 236);
			g.DrawRect(x1, y1, x2 - x1, y2 - y1);
		}

		/// <summary>
		/// n in the 9-px digit sprites of imgNum, right-aligned at x; cell 10 is the minus sign.
		/// </summary>
		public static void DrawYen(Graphics g, int x, int y, int n, int a, int b, int c)
		{
			string digits = n.ToString();
			for (int i = 0; i < digits.Length; i++)
			{
				int cell = digits[i] == '-' ? 10 : digits[i] - '0';
				g.DrawImage(imgNum, x - 9 * (digits.Length - i), y, 9 * cell, 0, 9, 20);
			}
		}

		/// <summary>
		/// A person: the body of row body, frame frame, with the face above it.
		/// </summary>
		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int frame)
		{
			g.DrawImage(imgBody, x, y + 10, 16 * frame, 16 * body, 16, 16);
			g.DrawImage(imgFace, x, y, 16 * face, 0, 16, 16);
		}

		/// <summary>
		/// The building's sample image. A negative KentikuGraph marks a special building, drawn
		/// from imgSeason at its KentikuShort place rather than from imgBill.
		/// </summary>
		public static void DrawBillSample(Graphics g, int x, int y, int building)
		{
			if (KentikuGraph[building] >= 0)
			{
				g.DrawImage(imgBill[KentikuGraph[building]], x, y, 0, 0, KentikuHX[building], KentikuHY[building]);
			}
			else
			{
				g.DrawImage(imgSeason, x, y, KentikuShort[building][0], KentikuShort[building][1], KentikuHX[building], KentikuHY[building]);
			}
		}
	}
}
