/*
 * Tests that start a new GameMain, open SubForms on its form stack and run frames through Frame.
 * Frame swaps in a Graphics that writes to a StringWriter, so each draw call becomes one text line
 * for the asserts to match. Touches are checked in two ways: Touches reads the areas that the last
 * frame registered, and game.Touch hands a point to the last registered area that holds it.
 * GameForm's tables and GameView's touch list are static, so every test begins with Start, which
 * calls GameForm.Init. Tests that depend on the language run inside InCulture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using form;
using kairo.unity.ui;
using main;
using surface;
using Xunit;

// GameForm's state is static: the tests run one at a time, and each starts a new game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
	/// <summary>
	/// Each call makes a new AppData, which replaces AppData.instance_, and puts a SubForm(9) at
	/// the bottom of the stack. Forms that a test opens therefore sit above the game screen.
	/// </summary>
	private static GameMain Start()
	{
		GameMain game = new GameMain();
		game.Start();
		return game;
	}

	private static string Frame(GameMain game)
	{
		StringWriter writer = new StringWriter();
		// Update draws through g_, so replacing it after Start is enough. A new writer for each
		// frame keeps the returned text to that frame alone.
		game.g_ = new Graphics(writer);
		game.Update();
		return writer.ToString();
	}

	private static GameView.TouchArea[] Touches(int type)
	{
		// Update clears the list before it draws, so this sees only the areas of the latest frame.
		return GameView.GetTouches().Where(a => a.type_ == type).ToArray();
	}

	private static void InCulture(string name, Action action)
	{
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(name);
		try
		{
			action();
		}
		finally
		{
			// Restoring the culture in finally keeps a failed assert from changing the language
			// for the tests that follow.
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void BgmTrackIsOneBelowTheTownScale()
	{
		Start();
		int[] tracks = new int[5];
		// The loop variable is GameForm.TownScale itself. The expected tracks show that scales 0
		// and 1 both give track 0.
		for (GameForm.TownScale = 0; GameForm.TownScale <= 4; GameForm.TownScale++)
		{
			tracks[GameForm.TownScale] = GameForm.SoundMainBGM();
		}
		Assert.Equal(new[] { 0, 0, 1, 2, 3 }, tracks);
	}

	[Fact]
	public void MessageDialogLaysOutTextAndButtons()
	{
		GameMain game = Start();
		SubForm dialog = new SubForm(2, "セーブしますか", "はい", "いいえ", "中止") { select_ = 1 };
		game.Open(dialog);
		string frame = Frame(game);
		Assert.Contains("DrawString 26,105 84x12 #060606 セーブしますか", frame);
		// Button 1 (select_ = 1) gets the highlight. The widths come from the 12-px font: はい is 2
		// × 12 = 24 and いいえ is 3 × 12 = 36.
		Assert.Contains("FillRect 92,153 56x16 #FEFF47", frame);
		Assert.Contains("DrawString 55,155 24x12 #070707 はい", frame);
		Assert.Contains("DrawString 120,155 36x12 #070707 いいえ", frame);
		Assert.Contains("DrawString 185,155 24x12 #070707 中止", frame);
		// The point 100,160 lies on the middle button, so the value is 0x20000 | 1. No area that
		// this frame registered holds 10,10.
		Assert.Equal(0x20001, game.Touch(100, 160).value_);
		Assert.Null(game.Touch(10, 10));

		// One button takes any touch.
		game.formMan_.Pop();
		game.Open(new SubForm(1, "OK?", "OK"));
		Frame(game);
		// With a single button, even a touch at 0,0 gives type 2.
		Assert.Equal(2, game.Touch(0, 0).type_);

		// Type 7 shows its buttons once its save state reaches 2.
		game.formMan_.Pop();
		SubForm saving = new SubForm(7, "セーブ中", "OK");
		game.Open(saving);
		// The buttons' text lines sit at y 155, so the absence of ",155 " shows that no button is
		// drawn yet.
		Assert.DoesNotContain(",155 ", Frame(game));
		saving.saveState_ = 2;
		// OK is two half-width characters of 6 px each, so it is 12 px wide.
		Assert.Contains("DrawString 120,155 12x12 #070707 OK", Frame(game));
	}

	[Fact]
	public void MenusDrawTheirRowsAndTheSaveMenuTakesTapsOutsideIt()
	{
		GameMain game = Start();
		game.Open(new SubForm(3, "", "街へ", "閉じる"));
		Assert.Contains("閉じる", Frame(game));
		// The rows are touch areas of type 2 with values 0x20000 | row, the same encoding as
		// MyFormBase.DrawMenu.
		Assert.Equal(new[] { 0x20000, 0x20001 }, Touches(2).Select(a => a.value_));
		game.formMan_.Pop();
		game.Open(new SubForm(4, "", "売却"));
		Assert.Contains("売却", Frame(game));

		game.formMan_.Pop();
		game.Open(new SubForm(MyFormBase.TYPE_SAVE_MENU));
		string frame = Frame(game);
		Assert.Contains("続きから", frame);
		Assert.Contains("削除する", frame);
		// In the save menu, a tap well outside the rows comes back as type 4 with value 22.
		GameView.TouchArea outside = game.Touch(5, 5);
		Assert.Equal(4, outside.type_);
		Assert.Equal(22, outside.value_);
		Assert.Equal(0x20001, game.Touch(160, 200).value_);
	}

	[Fact]
	public void TestDialogShowsSixRowsFromTheScrollOffset()
	{
		GameMain game = Start();
		SubForm dialog = new SubForm(MyFormBase.TYPE_TEST);
		game.Open(dialog);
		GameForm.StatusY = 1;
		GameForm.FormY = 2;
		// With StatusY = 1 and FormY = 2, the dialog lists rows 2 to 7, six rows from the offset
		// FormY. It sets select_ to 2 + 1 = 3 and scrollValue_ to 2.
		string frame = Frame(game);
		Assert.Equal(8, GameForm.ListMax);
		Assert.Contains("ダイアログ 1", frame);
		Assert.Contains("DrawString 28,94 ", frame);
		Assert.Contains("リスト 2", frame);
		Assert.Contains("リスト 7", frame);
		Assert.DoesNotContain("リスト 1", frame);
		Assert.Equal(Enumerable.Range(2, 6).Select(i => 0x20000 | i), Touches(10).Select(a => a.value_));
		Assert.Equal(3, dialog.select_);
		Assert.Equal(2, dialog.scrollValue_);
	}

	[Fact]
	public void SideMenuShowsRowsAndNewBadges()
	{
		GameMain game = Start();
		GameForm.MenuListMax = 3;
		// The rows follow MenuList through MenuName: index 0 is 建設, index 2 is アイテム and index 1 is
		// 開催.
		GameForm.MenuList = new[] { 0, 2, 1, 0, 0, 0 };
		GameForm.KentikuMax = 2;
		GameForm.KentikuHakkenNew[1] = 2;
		GameForm.ItemMax = 2;
		GameForm.ItemHakkenNew[0] = 3;
		GameForm.TaikaiMax = 1;
		GameForm.TaikaiHakkenNew[0] = 1;
		string frame = Frame(game);
		Assert.Contains("建設", frame);
		Assert.Contains("アイテム", frame);
		Assert.Contains("開催", frame);
		// Only two badges are expected, at y 42 and 96, even though three tables have nonzero new
		// counts.
		string[] badges = frame.Split('\n').Where(l => l.Contains("imgMain[0,49]") || l.Contains("imgMain[23,49]")).ToArray();
		Assert.Equal(2, badges.Length);
		Assert.StartsWith("DrawImage 0,42 ", badges[0]);
		Assert.StartsWith("DrawImage 0,96 ", badges[1]);
		// The side menu registers type 8 with the values 0xC0000 | row.
		Assert.Equal(new[] { 0xC0000, 0xC0001, 0xC0002 }, Touches(8).Select(a => a.value_));
	}

	[Fact]
	public void StatusPanelsShowResearchProductionAndTournament()
	{
		GameMain game = Start();
		GameForm.KentikuMax = 3;
		GameForm.KentikuName[0] = "公園";
		GameForm.KentikuTimeKenkyu[0] = 50;
		GameForm.ItemDevNow = 30;
		GameForm.ItemDevMax = 60;
		GameForm.ItemName[0] = "ラジオ";
		GameForm.KenkyuPoint[1] = 50;
		GameForm.TaikaiZikkoIndex = 0;
		GameForm.TaikaiName[0] = "大会";
		GameForm.TaikaiZikkoTimeDay = 5;
		GameForm.TimeDay = 3;
		string frame = Frame(game);
		// This panel uses an 11-px font: 公園 is 2 × 11 = 22 px wide, and 50% is 3 × 5.5 = 16.5 px
		// wide.
		Assert.Contains("DrawString 114,69 22x11 #1E1E1E 公園", frame);
		Assert.Contains("DrawString 230,69 16.5x11 #1E1E1E 50%", frame);
		Assert.Contains("ラジオ", frame);
		// Both the research of building 0 (50) and the item development (30 of 60) are expected to
		// show 50%.
		Assert.Contains("DrawString 230,96 16.5x11 #1E1E1E 50%", frame);
		foreach (string name in GameForm.KenkyuName)
		{
			Assert.Contains(name, frame);
		}
		Assert.Contains("DrawImage 161,287 33x3 #1E1E1E imgInterface0[37,95]", frame);
		Assert.Contains("あと3週", frame);
	}

	[Fact]
	public void CatalogueListsEnabledBuildingsOfTheTab()
	{
		GameMain game = Start();
		GameForm.ModeForm = 1;
		GameForm.KentikuMax = 11;
		for (int i = 0; i < 11; i++)
		{
			// A negative KentikuGraph sends DrawBillSample to imgSeason, so no imgBill index is
			// needed.
			GameForm.KentikuEnabled[i] = 3;
			GameForm.KentikuGraph[i] = -99;
			GameForm.KentikuName[i] = "B" + i;
		}
		// Building 9 (KentikuEnabled 2) and building 10 (KentikuFormX 1, another tab) are left
		// out. That leaves 9 entries, B0 to B8, six to a page (B5 is shown, B6 is not), which
		// gives 2 pages.
		GameForm.KentikuEnabled[9] = 2;
		GameForm.KentikuFormX[10] = 1;
		GameForm.StatusX = 1;
		GameForm.KentikuHiyou[1] = 1200;
		GameForm.KentikuBillMax[1] = 5;
		GameForm.KentikuPoint[1] = 4;
		GameForm.KaishaPListMax[4] = 2;
		string frame = Frame(game);
		Assert.Equal(9, GameForm.ListMax);
		Assert.Equal(2, GameForm.FormPageMax);
		Assert.Contains("B5", frame);
		Assert.DoesNotContain("B6", frame);
		Assert.DoesNotContain("B9", frame);
		// In DrawYen's 9-px cells, imgNum[27,0] is cell 3, the digit 3.
		Assert.Contains(frame.Split('\n'), l => l.StartsWith("DrawImage 174,91 9x20 ") && l.EndsWith("imgNum[27,0]"));
		Assert.Contains("DrawString 27,304 12x12 #1E1E1E B1", frame);
		// 1200 takes 4 × 6 = 24 px and 万円 takes 2 × 12 = 24 px, 48 px in all.
		Assert.Contains("DrawString 228,304 48x12 #1E1E1E 1200万円", frame);
		// A tab's Margin widens its box up and to the left.
		Assert.Equal(0x50000, game.Touch(48, 29).value_);
		// Moving the cursor down a row on the same page moves the selection with it.
		GameForm.StatusY = 1;
		Frame(game);
		// The selections fit two entries per row: StatusY 1 with StatusX 1 gives 3, and StatusX 0
		// gives 2.
		Assert.Equal(3, ((SubForm)game.formMan_.GetTopForm()).select_);
		GameForm.StatusX = 0;
		Frame(game);
		Assert.Equal(2, ((SubForm)game.formMan_.GetTopForm()).select_);
	}

	[Fact]
	public void CatalogueDrawsSpecialBuildingsWithoutBuildingImages()
	{
		GameMain game = Start();
		GameForm.ModeForm = 1;
		GameForm.KentikuMax = 3;
		GameForm.KentikuEnabled[0] = GameForm.KentikuEnabled[1] = GameForm.KentikuEnabled[2] = 3;
		// The array is replaced so that buildings 0 to 2 have the graphs -1, 5 and 7. Building 0
		// is special and is drawn from imgSeason at its KentikuShort place, 40,8.
		GameForm.KentikuGraph = new[] { -1, 5, 7 }.Concat(new int[GameForm.TABLE]).ToArray();
		GameForm.KentikuPoint[1] = 28;
		GameForm.KentikuPointIndex[3] = 2;
		GameForm.KentikuShort[0] = new[] { 40, 8 };
		GameForm.KentikuName[0] = GameForm.KentikuName[1] = GameForm.KentikuName[2] = "B";
		string frame = Frame(game);
		Assert.Contains("imgSeason[40,8]", frame);
		Assert.Contains("imgBill7[0,0]", frame);
		Assert.DoesNotContain("imgBill5", frame);
	}

	[Fact]
	public void SystemMenuIsPushedUpToStayOnScreen()
	{
		GameMain game = Start();
		GameForm.ModeForm = 2;
		// With MenuSubY 0, the menu's first row text starts at y 39.
		Assert.Contains("DrawString 96,39 ", Frame(game));
		GameForm.MenuSubY = 8;
		string frame = Frame(game);
		string last = frame.Split('\n').Single(l => l.EndsWith("ｹﾞｰﾑ終了"));
		Assert.StartsWith("DrawString 96,299 ", last);
		// Pushed up, the menu starts at y 182. Its five rows of 27 px put the last one at 182 + 3
		// + 27 × 4 = 293, with its text 6 px lower at 299, and its bottom at 293 + 27 = 320, the
		// screen's height.
		Assert.Equal(182 + 3 + 27 * 4, Touches(2).Last().rect_[1]);
	}

	[Fact]
	public void SettingsShowAndWriteTheOptions()
	{
		InCulture("ja-JP", () =>
		{
			GameMain game = Start();
			GameForm.ModeForm = 3;
			string frame = Frame(game);
			Assert.Contains("DrawString 39,155 24x12 #1E1E1E 通貨", frame);
			Assert.Contains("DrawString 129,83 24x12 #808080 高速", frame);
			Assert.Contains("DrawString 129,179 24x12 #808080 回転", frame);
			// Grey #808080 marks options that cannot be chosen yet. At first, no quality option is
			// highlighted at 154,58.
			Assert.DoesNotContain("FillRect 154,58 ", frame);
			Assert.False(game.canvas_.linearFilter_);

			// The tap writes 1 into key 3, which is CONFIG_VALUES[CONFIG_QUALITY]. The next frame
			// highlights that option and turns on the canvas' linear filter.
			game.Touch(180, 60);
			Assert.Equal(1, game.apdat_.save_.ints[3]);
			frame = Frame(game);
			Assert.Contains("FillRect 154,58 54x14 #9FBDFF", frame);
			Assert.True(game.canvas_.linearFilter_);

			// Setting sysSave_.ints[10] shows 高速 in the normal colour.
			game.apdat_.sysSave_.ints[10] = 1;
			Assert.Contains("DrawString 129,83 24x12 #1E1E1E 高速", Frame(game));
		});
		InCulture("fr-FR", () =>
		{
			GameMain game = Start();
			GameForm.ModeForm = 3;
			string frame = Frame(game);
			Assert.DoesNotContain("通貨", frame);
			// Under fr-FR the currency row is gone, so 画面 moves up to its place at y 155.
			Assert.Contains("DrawString 39,155 24x12 #1E1E1E 画面", frame);
		});
	}

	[Fact]
	public void SettingsKeepTheSpeedAndOrientationLocks()
	{
		InCulture("ja-JP", () =>
		{
			GameMain game = Start();
			GameForm.ModeForm = 3;
			game.app_.orientation_ = 1;
			int[] ints = game.apdat_.save_.ints;
			Frame(game);
			game.Touch(100, 84);
			// While sysSave_.ints[10] is 0, tapping the first speed option leaves key 4 at 0.
			Assert.Equal(0, ints[4]);
			game.Touch(100, 180);
			// With the app's orientation set to 1, key 8 reads 1 after a tap on either orientation
			// option.
			Assert.Equal(1, ints[8]);
			game.Touch(180, 180);
			Assert.Equal(1, ints[8]);

			game.apdat_.sysSave_.ints[10] = 1;
			Frame(game);
			game.Touch(100, 84);
			// Once unlocked, the first speed option stores 1, because CONFIG_VALUE_REVERSE is true
			// for speed.
			Assert.Equal(1, ints[4]);
		});
	}

	[Fact]
	public void CurrencySettingShowsCostsInDollars()
	{
		InCulture("en-US", () =>
		{
			GameMain game = Start();
			GameForm.ModeForm = 3;
			Frame(game);
			game.Touch(180, 156);
			GameForm.ModeForm = 1;
			GameForm.KentikuMax = 1;
			GameForm.KentikuEnabled[0] = 3;
			GameForm.KentikuHiyou[0] = 1200;
			GameForm.KentikuName[0] = "B";
			// YEN("万", 1200) is 1200 × 10000 = 12,000,000 yen, and at ¥100 = $1 that gives
			// $120000.
			Assert.Contains("$120000", Frame(game));
		});
	}

	[Fact]
	public void WholeMapDrawsTilesByKindInsideTheBorder()
	{
		GameMain game = Start();
		GameForm.ModeForm = 4;
		GameForm.MapMaxX = GameForm.MapMaxY = 6;
		GameForm.MapIndex[3][2] = 1;
		GameForm.MapIndex[2][3] = 2;
		GameForm.MapIndex[3][3] = 3;
		GameForm.MapData[3][3] = 7;
		GameForm.BillKentiku[7] = 4;
		GameForm.KentikuMode[4] = 5;
		string frame = Frame(game);
		string[] tiles = frame.Split('\n').Where(l => l.Contains("imgDataIcon[") && l.Contains(",32]")).ToArray();
		Assert.Equal(4, tiles.Length);
		Assert.Contains(tiles, l => l.EndsWith("[1,32]"));
		Assert.Contains(tiles, l => l.EndsWith("[34,32]"));
		Assert.Contains(tiles, l => l.EndsWith("[23,32]"));
		Assert.Contains(tiles, l => l.EndsWith("[12,32]"));
		// The title uses MapName[TownIndex], and Init sets TownIndex to 0.
		Assert.Contains("みどり町 全体マップ", frame);

		// At first, the type-17 area reaches far past the screen: -1000,-1000, 2000 × 2000.
		Assert.Equal(new[] { -1000, -1000, 2000, 2000 }, Touches(17).Single().rect_);
		Assert.Equal(17, game.Touch(5, 5).type_);
		Frame(game);
		// Once a type-17 touch has come in, the next frame's area shrinks to the 240 × 320 screen.
		Assert.Equal(new[] { 0, 0, 240, 320 }, Touches(17).Single().rect_);
	}

	[Fact]
	public void FormBelowTheTopDrawsOnlyUnderAMenuOrItsOwnType()
	{
		GameMain game = Start();
		game.Open(new SubForm(1, "下", "OK"));
		game.Open(new SubForm(MyFormBase.TYPE_TEST));
		// A type-1 form does not draw under the test dialog, so no message title appears.
		Assert.DoesNotContain("メッセージ", Frame(game));
		game.formMan_.Pop();
		game.Open(new SubForm(1, "上", "OK"));
		// A type-1 form under another type-1 form draws, so two titles appear.
		Assert.Equal(2, Frame(game).Split('\n').Count(l => l.EndsWith("メッセージ")));
		game.Open(new SubForm(3, "", "閉じる"));
		Assert.Contains("imgInterface2", Frame(game));
	}

	[Fact]
	public void FormWaitsAndStaysHiddenUntilActive()
	{
		GameMain game = Start();
		SubForm hidden = new SubForm(1, "隠れ", "OK") { untilActiveHide_ = true };
		game.Open(hidden);
		game.Open(new SubForm(1, "上", "OK") { wait_ = 2 });
		// Draw counts wait_ down before drawing. In the first frame it goes from 2 to 1, and
		// neither form shows. In the second it reaches 0, and only the top form shows, because the
		// other is not yet active.
		Assert.DoesNotContain("メッセージ", Frame(game));
		Assert.Equal(1, Frame(game).Split('\n').Count(l => l.EndsWith("メッセージ")));
		game.formMan_.Pop();
		// After the pop, the hidden form is on top, so its Draw clears untilActiveHide_ and it
		// shows.
		Assert.Contains("隠れ", Frame(game));
		Assert.False(hidden.untilActiveHide_);
	}
}
