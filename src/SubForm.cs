/*
 * Renders one frame of a SubForm and registers its touch regions with GameView while drawing. The
 * type_ field picks the layout: message dialogs with choice buttons, DrawMenu-based menus, a save
 * menu, a scrolling test list, or, for type 9, the in-game overlay. In the overlay,
 * GameForm.ModeForm selects the layers: side menu, building picker, system menu, settings or
 * overall map. After those layers, _draw2 through _draw9 draw their parts. Much of the state lives
 * in static GameForm fields: MenuTime and KeyAnimeT are advanced here, List and ListMax are
 * rebuilt, and KentikuHakkenNew entries move from 1 to 2 once shown. The form's own select_ and
 * scrollValue_ are resynced from GameForm's cursor fields during the draw.
 */
namespace form
{
	using AppData = main.AppData;
	using Config = kairo.common.cfg.Config;
	using FormBase = kairo.unity.form.FormBase;
	using Graphics = kairo.unity.ui.Graphics;
	using Font = kairo.unity.ui.Font;
	using GameView = surface.GameView;
	using TouchOption = kairo.unity.surface.TouchOption;
	using Language = kairo.unity.util.Language;

	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws this form into g, with the layout chosen by type_. Touch regions are added in the
		/// same pass through GameView.AddTouch, so any early return means this form adds no touch
		/// regions for the frame.
		/// </summary>
		private void _draw(Graphics g)
		{
			// Nothing is drawn while untilActiveHide_ is set or wait_ is positive.
			if (untilActiveHide_ || wait_ > 0)
			{
				return;
			}
			// A form that is neither a menu nor the top form is still drawn in one case: the top
			// form's id is 4, and that form is a menu or has the same type_. In every other case
			// this form stays hidden.
			if (!this.IsMenu() && !this.apdat_.IsTopForm(this))
			{
				FormBase baseForm = this.formMan_.GetTopForm();
				if (baseForm.GetId() != 4)
				{
					return;
				}
				// The cast assumes that any form reporting id 4 is a SubForm.
				SubForm subForm = (SubForm)baseForm;
				if (!subForm.IsMenu() && subForm.type_ != this.type_)
				{
					return;
				}
			}
			Font font = g.GetFont();
			// Types 1, 7 and 2 share one message window: a title, a text box, and then a row of
			// choice buttons.
			if (type_ == 1 || type_ == 7 || type_ == 2)
			{
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);

				kairo.unity.ui.TextLayout.Draw(g, text_, 26f, 105f, 187f, 32f, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);

				// Type 7 shows its buttons only once saveState_ reaches 2. Types 1 and 2 show them
				// at once.
				if (type_ != 7 || saveState_ == 2)
				{
					// All buttons share one width, the widest label plus 2. This keeps every
					// highlight bar the same size.
					float buttonWidth = 0;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						float n = font.StringWidthF(selectButtons_[i]);
						if (buttonWidth < n)
						{
							buttonWidth = n;
						}
					}
					buttonWidth += 2;
					int buttonPitch = 65;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						// Buttons are centred on x=120 with a 65 px pitch, using integer division.
						// With two buttons, (1*65)/2 = 32, giving x = 88 and 153. With three, the
						// offset is 65, giving x = 55, 120 and 185.
						int x = (120 - (selectButtons_.Length - 1) * buttonPitch / 2) + i * buttonPitch;
						if (i == select_)
						{
							g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
							// The highlight starts 9 px left of the label edge and is
							// buttonWidth+18 wide, so it extends 9 px past the label on each side.
							g.FillRect(x - buttonWidth / 2f - 5f - 4f, 153f, buttonWidth + 10f + 8f, 16f);
						}
						g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
						g.DrawString(selectButtons_[i], x, 155f, 2);
						// A single button registers through the short AddTouch overload with no
						// rectangle. With several buttons, each gets a rectangle 5 px wider than
						// its label on each side. Its value is 0x20000 + i, so the handler
						// receives the button index.
						if (selectButtons_.Length == 1)
						{
							GameView.AddTouch(2);
						}
						else
						{
							GameView.AddTouch(g, 2, (int)(x - buttonWidth / 2f - 5f), 154, (int)(buttonWidth + 10f), 14, 0x20000 + i);
						}
					}
				}
			}
			else if (type_ == 3)
			{
				// Types 3 and 4 both go through DrawMenu and differ only in its int argument.
				DrawMenu(g, 0);
			}
			else if (type_ == 4)
			{
				DrawMenu(g, 1);
			}
			else if (type_ == TYPE_SAVE_MENU)
			{

				// The 2000x2000 region starting at -1000 extends far beyond the screen, so a tap
				// outside the menu items still yields value 22.
				GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);
				string[] items = { "続きから", "最初から", "削除する" };
				// The save menu passes GameForm.StatusY as DrawMenu's last argument. The system
				// menu passes the same field in its call.
				DrawMenu(g, items, 150, 160, GameForm.StatusY);
			}
			else if (type_ == 0 || type_ == 5 || type_ == 6 || type_ == 8)
			{
			}
			else if (type_ == TYPE_TEST)
			{
				// Types 0, 5, 6 and 8 draw nothing in this method. The test type refills
				// GameForm.List with 0..7 on every frame and advances the shared KeyAnimeT.
				GameForm.KeyAnimeT++;
				GameForm.ListMax = 0;
				for (int i = 0; i < 8; i++)
				{
					GameForm.List[GameForm.ListMax++] = i;
				}
				GameForm.DrawWindow(g, 220, 170, 10, "ダイアログ " + (GameForm.FormX + 1));
				if (Active())
				{
					// frame_ % 20 / 5 cycles 0,1,2,3 every 20 frames, so the left and right arrows
					// move outward by up to 3 px.
					GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, 18);
					GameView.AddTouch(g, 1, 203 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
				}
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(159, 189, 255);
				// The highlight follows GameForm.StatusY: row 0 gives a bar top of 106 - 13 = 93,
				// and each further row adds 18.
				g.FillRect(24f, 106 + 18 * GameForm.StatusY - 13, 189f, 14f);
				// The form's select_ and scrollValue_ are reset from GameForm when they drift. For
				// example, StatusY 2 and FormY 3 give scrollValue_ 3 and select_ 5.
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
				{
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				g.SetColor(30, 30, 30);
				// Six rows are shown, starting at FormY, and rows at or past ListMax are skipped.
				// Because + binds tighter than |, each touch value is 0x20000 | (scrollValue_ +
				// i), the absolute list index.
				for (int i = 0; i < 6; i++)
				{
					if (GameForm.FormY + i < GameForm.ListMax)
					{
						g.DrawString("リスト " + GameForm.List[GameForm.FormY + i], 28f, 106 + 18 * i - 12);
						GameView.AddTouch(g, 10, 24, 106 + 18 * i - 13 - 2, 189, 18, 0x20000 | scrollValue_ + i, TouchOption.Create(18).Margin(20, 20, 0, 0));
					}
				}
				// The scrollbar region receives the list length and the six visible rows through
				// TouchOption.Create.
				GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x40000, TouchOption.Create(GameForm.ListMax, 6, 0x20000));
			}
			else if (type_ == 9)
			{
				//ゲーム画面
				int bsx, bsy, bsw;

				// The current origin is saved and reset to (0,0) so the side menu is placed in
				// screen coordinates. It is restored before the ModeForm 1 block.
				int orgX = g.GetOriginX();
				int orgY = g.GetOriginY();
				//描画座標初期化
				g.SetOrigin(0, 0);
				// TSubMenuX and TSubMenuY are cleared each frame. They are set only while ModeMenu
				// is non-zero, and the system menu branch reads them to place itself beside the
				// selected row.
				TSubMenuX = 0;
				TSubMenuY = 0;
				//メニューアイコン
				if (GameForm.ModeMenu != 0)
				{
					// MenuTime[0] counts up to 3 and is clamped there. Widths are scaled by
					// MenuTime[0]/3, so the menu opens over three frames. With pct 130 the full
					// width is 60*130/100 = 78, and the first frame gives 78*1/3 = 26.
					GameForm.MenuTime[0]++;
					if (GameForm.MenuTime[0] > 3)
					{
						GameForm.MenuTime[0] = 3;
					}
					bsx = 8;
					bsy = 30;

					// pct scales the menu art to 130%. For example, the 19x180 strip on the next
					// lines becomes 24x234 after integer division.
					int pct = 130;
					// Linear filtering is switched off for these scaled pieces. At the end of the
					// side menu it is set back from save_.ints[3].
					canvas_.SetLinearFilterEnable(false);
					GameView.AddTouch(4, 22, TouchOption.Create(2));
					g.DrawImage(GameForm.imgInterface[2], 0, 25, 0, 0
					, 19 * pct / 100
					, 180 * pct / 100);
					// The first row uses a 24 px high piece. The last row uses a 22 px piece plus
					// a 3 px cap 27 px lower, and middle rows use 21 px pieces.
					for (int i = 0; i < GameForm.MenuListMax; i++)
					{
						if (i == 0)
						{
							g.DrawScaledImage(GameForm.imgInterface[0], bsx, bsy + 27 * i, 60 * pct / 100 * GameForm.MenuTime[0] / 3, 24 * pct / 100, 174, 65, 66 * GameForm.MenuTime[0] / 3, 24);
						}
						else if (i == GameForm.MenuListMax - 1)
						{
							g.DrawScaledImage(GameForm.imgInterface[0], bsx, bsy + 27 * i + 2, 60 * pct / 100 * GameForm.MenuTime[0] / 3, 22 * pct / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 22);
							g.DrawScaledImage(GameForm.imgInterface[0], bsx, bsy + 27 * i + 27 + 2, 60 * pct / 100 * GameForm.MenuTime[0] / 3, 3 * pct / 100, 174, 116, 66 * GameForm.MenuTime[0] / 3, 3);
						}
						else
						{
							g.DrawScaledImage(GameForm.imgInterface[0], bsx, bsy + 27 * i + 2, 60 * pct / 100 * GameForm.MenuTime[0] / 3, 21 * pct / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 21);
						}
					}
					// TSubMenuX = 8 + 78 + 2 = 88, just right of the menu. TSubMenuY is the top of
					// the selected row, 30 + 27*MenuSubY.
					TSubMenuX = bsx + 60 * pct / 100 + 2;
					TSubMenuY = bsy + 27 * GameForm.MenuSubY;
					// The selected-row piece is drawn at full width, without the MenuTime[0]
					// scaling used above.
					g.DrawScaledImage(GameForm.imgInterface[0], bsx, bsy + 27 * GameForm.MenuSubY + 2, 60 * pct / 100, 21 * pct / 100, 174, 92, 66, 21);
					for (int i = 0; i < GameForm.MenuListMax; i++)
					{
						// Each row registers touch value 0xC0000 | i. The icon's source x is 18
						// times the row's MenuList entry.
						GameView.AddTouch(g, 8, bsx, bsy + 27 * i + 2, 60 * pct / 100, 21 * pct / 100, 0xC0000 | i);
						g.DrawScaledImage(GameForm.imgMain, bsx + 4, bsy + 5 + 27 * i + 1, 18 * pct / 100, 18 * pct / 100, 18 * GameForm.MenuList[i], 31, 18, 18);
						if (GameForm.MenuSubY == i)
						{
							g.SetColor(251, 179, 36);
						}
						else
						{
							g.SetColor(254, 233, 191);
						}

						// Each name is drawn twice, first 1 px lower in one colour and then on top
						// in another, to give a shadow. The colour pair swaps for the selected
						// row.
						g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], bsx + 5 + 23 - 18 + 6 + 13 + 8, bsy - 25 + 42 + 1 + 27 * i + 1 - 12 + 4);
						if (GameForm.MenuSubY == i)
						{
							g.SetColor(242, 241, 239);
						}
						else
						{
							g.SetColor(60, 40, 20);
						}

						g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], bsx + 5 + 23 - 18 + 6 + 13 + 8, bsy - 25 + 42 + 1 + 27 * i - 12 + 4);

						// In ModeForm 0, rows whose MenuList entry is 0 to 3 get a badge if any
						// linked *HakkenNew or *HakkutuNew entry holds 1 or 2. KeyAnimeT/15%2
						// switches the badge source x between 0 and 23 every 15 ticks.
						if (GameForm.MenuList[i] == 0 && GameForm.ModeForm == 0)
						{
							int cnt = 0;
							for (int j = 0; j < GameForm.KentikuMax; j++)
							{
								if (GameForm.KentikuHakkenNew[j] > 0 && GameForm.KentikuHakkenNew[j] <= 2)
								{
									cnt++;
								}
							}
							if (cnt > 0)
							{
								g.DrawImage(GameForm.imgMain, 0, bsy + 20 + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						// Entry 1 counts KentikuHakkutuNew and TaikaiHakkenNew together.
						if (GameForm.MenuList[i] == 1 && GameForm.ModeForm == 0)
						{
							int cnt = 0;
							for (int j = 0; j < GameForm.KentikuMax; j++)
							{
								if (GameForm.KentikuHakkutuNew[j] > 0 && GameForm.KentikuHakkutuNew[j] <= 2)
								{
									cnt++;
								}
							}
							for (int j = 0; j < GameForm.TaikaiMax; j++)
							{
								if (GameForm.TaikaiHakkenNew[j] > 0 && GameForm.TaikaiHakkenNew[j] <= 2)
								{
									cnt++;
								}
							}
							if (cnt > 0)
							{
								g.DrawImage(GameForm.imgMain, 0, bsy + 20 + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						if (GameForm.MenuList[i] == 2 && GameForm.ModeForm == 0)
						{
							int cnt = 0;
							for (int j = 0; j < GameForm.ItemMax; j++)
							{
								if (GameForm.ItemHakkenNew[j] > 0 && GameForm.ItemHakkenNew[j] <= 2)
								{
									cnt++;
								}
							}
							if (cnt > 0)
							{
								g.DrawImage(GameForm.imgMain, 0, bsy + 20 + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						// Entry 3 counts JobHakkenNew and SenmonHakkenNew together.
						if (GameForm.MenuList[i] == 3 && GameForm.ModeForm == 0)
						{
							int cnt = 0;
							for (int j = 0; j < GameForm.JobMax; j++)
							{
								if (GameForm.JobHakkenNew[j] > 0 && GameForm.JobHakkenNew[j] <= 2)
								{
									cnt++;
								}
							}
							for (int j = 0; j < GameForm.SenmonMax; j++)
							{
								if (GameForm.SenmonHakkenNew[j] > 0 && GameForm.SenmonHakkenNew[j] <= 2)
								{
									cnt++;
								}
							}
							if (cnt > 0)
							{
								g.DrawImage(GameForm.imgMain, 0, bsy + 20 + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
					}
					// Linear filtering is restored from save_.ints[3], where 1 means enabled.
					canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
					if (GameForm.ModeForm == 0)
					{
						// The loop keeps the highest index whose research time is above 0; -1 means
						// none is under research.
						int kenkyuI = -1;
						for (int v = 0; v < GameForm.KentikuMax; v++)
						{
							if (GameForm.KentikuTimeKenkyu[v] > 0)
							{
								kenkyuI = v;
							}
						}
						if (kenkyuI >= 0)
						{
							// Status panels are anchored to the right edge. With game width 240
							// and side width 0, bsx = 78.
							bsx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							bsy = 65;
							g.DrawScaledImage(GameForm.imgInterface[0], bsx + 9, bsy, 151f, 20f,
								0, 199, 160, 20);
							g.DrawImage(GameForm.imgDataIcon, (bsx - 78) + 84 + 9, bsy + 3,
								54, 59, 13, 14);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), MyFormBase.LT(GameForm.KentikuName[kenkyuI]), (bsx - 78) + 105 + 9, bsy + 4);
							// The percentage uses integer maths, so KentikuTimeKenkyu 45 of
							// KentikuMaxKenkyu 120 shows 37%.
							g.DrawString(LF("11,,+1"), GameForm.KentikuTimeKenkyu[kenkyuI] * 100 / GameForm.KentikuMaxKenkyu + "%", bsx + 160 - 8, bsy + 4, 4);
						}
						//生産中表示
						if (GameForm.ItemDevNow > 0)
						{
							// The production panel sits 27 px below the research panel: 65 - 51 +
							// 51 + 27 = 92.
							bsx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							bsy = 65;
							g.DrawScaledImage(GameForm.imgInterface[0], bsx + 9, bsy - 51 + 51 + 27, 151f, 20f,
								0, 199, 160, 20);
							g.DrawImage(GameForm.imgItem, (bsx - 78) + 84 + 9, bsy - 51 + 54 + 1 + 27,
								0 + 13 * GameForm.ItemGraph[GameForm.ItemDevIndex], 0, 13, 13);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), GameForm.ItemName[GameForm.ItemDevIndex], (bsx - 78) + 105 + 9, bsy - 51 + 52 + 15 + 27 - 12);
							g.DrawString(LF("11,,+1"), GameForm.ItemDevNow * 100 / GameForm.ItemDevMax + "%", bsx + 160 - 8, bsy - 51 + 52 + 15 + 27 - 12, 4);
						}
						bsx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
						// The bottom panel's y is GameHeight - 240 + 188, which is 188 on a
						// 240-high view.
						bsy = view_.GetGameHeight() - 240 + 173 + 21 - 6;
						g.DrawImage(GameForm.imgInterface[0], bsx, bsy, 0, 120, 159, 49);
						// The four stats form a 2x2 grid, with column i%2 at 76 px steps and row
						// i/2 at 24 px steps. Each bar draws its 67 px background first, then a
						// fill of KenkyuPoint*67/KenkyuPointMax. For example, 30 of 120 gives 16.
						for (int i = 0; i < 4; i++)
						{
							g.DrawImage(GameForm.imgDataIcon, bsx + 0 + 6 + 76 * (i % 2), bsy + 0 + 4 + 24 * (i / 2), 18 * i, 17, 18, 15);
							bsw = (GameForm.KenkyuPoint[i] * 67) / GameForm.KenkyuPointMax[i];
							g.DrawImage(GameForm.imgInterface[0], bsx + 0 + 7 + 76 * (i % 2), bsy + 0 + 4 + 24 * (i / 2) + 15, 37, 91, 67, 3);
							g.DrawImage(GameForm.imgInterface[0], bsx + 0 + 7 + 76 * (i % 2), bsy + 0 + 4 + 24 * (i / 2) + 15, 37, 95, bsw, 3);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[i], bsx + 0 + 25 + 76 * (i % 2), bsy + 0 + 17 + 24 * (i / 2) - 12);
							GameForm.DrawYen(g, bsx + 0 + 74 + 76 * (i % 2), bsy + 0 + 17 + 24 * (i / 2) - 20, GameForm.KenkyuPoint[i], 0, 1, 1);
						}
						//ゲーム開催する大会
						if (GameForm.TaikaiZikkoIndex >= 0)
						{
							bsx = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							bsy = view_.GetGameHeight() - 240 + 164;
							GameForm.DrawHuman(g, bsx + 136, bsy - 26, GameForm.TaikaiFace[GameForm.TaikaiZikkoIndex], GameForm.TaikaiBody[GameForm.TaikaiZikkoIndex], 6);
							g.DrawImage(GameForm.imgInterface[0], bsx, bsy, 0, 199, 160, 20);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), MyFormBase.LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex]), bsx + 0 + 8, bsy + 0 + 18 - 12);
							// The shown count is TaikaiZikkoTimeDay - TimeDay + 1, so it reads 1
							// on the target day itself.
							g.DrawString(LF("11,,+1"), MyFormBase.LT("あと<0>週", GameForm.TaikaiZikkoTimeDay - GameForm.TimeDay + 1), bsx + 160 - 8, bsy + 18 - 12, 4);
						}
						bsx = 8;
						bsy = 27;
						// The cursor arrow beside the selected row shifts by KeyAnimeT/6%2, which
						// is 0 or 1.
						g.DrawImage(GameForm.imgMain, bsx + 3 + 40 + GameForm.KeyAnimeT / 6 % 2 + 13 + 18, bsy + 0 + 20 + 27 * GameForm.MenuSubY, 66, 0, 18, 20);
					}
				}
				// The saved origin is restored here, so the following ModeForm layers draw
				// relative to the caller's origin.
				g.SetOrigin(orgX, orgY);
				if (GameForm.ModeForm == 1)
				{
					// The building picker shows a 2-column, 3-row grid of 64x48 panels.
					// MenuTime[1] runs its own three-frame open animation.
					bsx = 48;
					bsy = 29;
					int panelW = 64;
					int panelH = 48;
					GameForm.MenuTime[1]++;
					if (GameForm.MenuTime[1] > 3)
					{
						GameForm.MenuTime[1] = 3;
					}
					// GameForm.List is rebuilt on every frame from buildings whose KentikuEnabled
					// is at least 3 and whose KentikuFormX matches the current tab FormX.
					GameForm.ListMax = 0;
					for (int i = 0; i < GameForm.KentikuMax; i++)
					{
						if (GameForm.KentikuEnabled[i] >= 3 && GameForm.KentikuFormX[i] == GameForm.FormX)
						{
							GameForm.List[GameForm.ListMax++] = i;
						}
					}
					GameForm.FormPageMax = 0;
					if (GameForm.ListMax > 6)
					{
						// A page step moves one row of two items, because item index =
						// FormPageNow*2 + slot. ListMax 9 gives (3)/2 + 1 = 2, ListMax 8 gives 1 +
						// 0 = 1, and ListMax 7 gives 0 + 1 = 1.
						GameForm.FormPageMax = (GameForm.ListMax - 6) / 2 + GameForm.ListMax % 2;
					}
					for (int i = 0; i < 6; i++)
					{
						int alpha = 180;
						// The cursor slot is StatusY*2 + StatusX and uses the imgInterface[5]
						// highlight. Other slots get a fill drawn with SetRenderMode(1, 180, 75).
						// The mode is reset to (0,255,0) straight after, so later drawing is
						// unaffected.
						if (i == GameForm.StatusY * 2 + GameForm.StatusX)
						{
							g.DrawImage(GameForm.imgInterface[5], bsx + 0 + 3 + (panelW + 5) * (i % 2) + 2, bsy + 0 - 24 + 46 + 1 + (panelH + 4) * (i / 2) + 2
							, 0
							, 0
							, 64
							, 48
							);
						}
						else
						{
							g.SetColor(Graphics.GetColorOfRGB(247, 247, 247));
							g.SetRenderMode(1, alpha, 255 - alpha);
							g.FillRect(bsx + 0 + 3 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 46 + 1 + (panelH + 4) * (i / 2), (panelW + 4) * GameForm.MenuTime[1] / 3, (panelH + 3) * GameForm.MenuTime[1] / 3);
							g.SetRenderMode(0, 255, 0);
						}
						g.SetColor(215, 222, 234);
						g.DrawRect(bsx + 0 + 2 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 46 + 0 + (panelH + 4) * (i / 2), (panelW + 5) * GameForm.MenuTime[1] / 3, (panelH + 4) * GameForm.MenuTime[1] / 3);
						g.SetColor(248, 249, 251);
						// The bottom row (i/2 == 2) gets an inner border 1 px taller than the
						// upper rows.
						if (i / 2 < 2)
						{
							g.DrawRect(bsx + 0 + 3 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 46 + 1 + (panelH + 4) * (i / 2), (panelW + 3) * GameForm.MenuTime[1] / 3, (panelH + 2) * GameForm.MenuTime[1] / 3);
						}
						else
						{
							g.DrawRect(bsx + 0 + 3 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 46 + 1 + (panelH + 4) * (i / 2), (panelW + 3) * GameForm.MenuTime[1] / 3, (panelH + 3) * GameForm.MenuTime[1] / 3);
						}
						g.SetColor(248, 249, 251);
						g.DrawRect(bsx + 0 + 4 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 46 + 2 + (panelH + 4) * (i / 2), (panelW + 1) * GameForm.MenuTime[1] / 3, (panelH + 1) * GameForm.MenuTime[1] / 3);
						// A slot holds an item only when FormPageNow*2 + i is below ListMax. Empty
						// slots still register a touch region with the same value scheme.
						if (GameForm.ListMax > GameForm.FormPageNow * 2 + i)
						{

							// This touch value uses scrollValue_, which is only resynced to
							// FormPageNow after the grid is drawn.
							GameView.AddTouch(g, 10, bsx + 5 + (panelW + 5) * (i % 2) - 1, bsy - 24 + 49 + (panelH + 4) * (i / 2) - 1, panelW + 2, panelH + 2, 0x20000 | scrollValue_ * 2 + i, TouchOption.Create(18).Margin(0, 0, 0, 0));

							// The clip keeps each picture inside its panel and shrinks it with
							// MenuTime[1]. The ClearClip call ends it.
							g.SetClip(bsx + 0 + 5 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2), (panelW * GameForm.MenuTime[1]) / 3, (panelH * GameForm.MenuTime[1]) / 3);
							// KentikuGraph selects the picture. Values of 0 or more, and -1, -2,
							// -3, -5, -6, -7 and -14, use DrawBillSample. The exception is
							// KentikuPoint 28, which draws imgBill for KentikuPointIndex[3] with
							// an overlay. A value of -12 draws from imgSeason using the
							// KentikuShort offsets, and any other value prints the building name.
							if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
							{
								if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]] == 28)
								{
									g.DrawImage(GameForm.imgBill[GameForm.KentikuGraph[GameForm.KentikuPointIndex[3]]], bsx + 0 + 7 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]], 0, 0, GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
									g.DrawImage(GameForm.imgMain, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 8, bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 15 + 3, 1, 62, 43, 21);
								}
								else
								{
									GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
								}
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -1)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -2)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -3)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -5)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -6)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -7)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -12)
							{
								g.DrawImage(GameForm.imgSeason, bsx + 0 + 7 + (panelW + 5) * (i % 2), bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]
										, GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][1]
									, GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
							}
							else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -14)
							{
								GameForm.DrawBillSample(g, bsx + 0 + 5 + (panelW + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]], bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4, GameForm.List[GameForm.FormPageNow * 2 + i]);
							}
							else
							{
								g.SetColor(21, 26, 59);
								g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + i]], bsx + 0 + 7 + (panelW + 5) * (i % 2) + 30, 48 + (panelH + 4) * (i / 2) + 36 - 12, 2);
							}
							// Shown only when KentikuBillMax is 0 or more. The number is
							// KentikuBillMax minus KaishaPListMax for the building's KentikuPoint.
							if (GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
							{
								bsw = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]];
								g.DrawImage(GameForm.imgNum, bsx + 0 + 7 + (panelW + 5) * (i % 2) + 59 - 4 - 20, bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 5 + 34 - 2, 108, 0, 9, 20);
								GameForm.DrawYen(g, bsx + 0 + 7 + (panelW + 5) * (i % 2) + 59, bsy + 0 - 24 + 49 + (panelH + 4) * (i / 2) + 5 + 34 - 2, bsw, 0, 1, 0);
							}
							// A blinking badge marks buildings whose KentikuMode is 2 to 5 while
							// KaishaPListMax for their point is still 0.
							if (GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 2 && GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + i]] <= 5
								&& GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]] == 0)
							{
								g.DrawImage(GameForm.imgMain, bsx + 6 + (panelW + 5) * (i % 2) + 2, bsy + 0 + (panelH + 4) * (i / 2) + 26, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
							// Drawing has a side effect here: a KentikuHakkenNew value of 1 is
							// moved to 2 the first time its panel is shown. Both values display
							// the badge.
							if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] > 0 && GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] <= 2)
							{
								if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] == 1)
								{
									GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] = 2;
								}
								g.DrawImage(GameForm.imgMain, bsx + 6 + (panelW + 5) * (i % 2) + 2, bsy + 0 + (panelH + 4) * (i / 2) + 26, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
							g.ClearClip();

						}
						else
						{
							GameView.AddTouch(g, 10, bsx + 0 + 5 + (panelW + 5) * (i % 2), bsy - 24 + 49 + (panelH + 4) * (i / 2), panelW, panelH, 0x20000 | scrollValue_ * 2 + i, TouchOption.Create().Margin(0, 0, 0, 0));
						}
					}
					g.SetColor(193, 208, 236);
					g.DrawRect(bsx - 2, bsy - 1, 153, 183);
					g.SetColor(89, 97, 116);
					// The outer frame is scaled by MenuTime[0], the side-menu counter, while the
					// panels use MenuTime[1].
					g.DrawRect(bsx - 1, bsy + 22, ((panelW * 2 + 19 + 1 + 3) * GameForm.MenuTime[0] / 3), (((panelH + 4) * 3 + 24 - 22 + 1) * GameForm.MenuTime[0] / 3));
					g.SetColor(215, 222, 234);
					g.DrawRect(bsx + 1, bsy + 1 + 1, (panelW * 2 + 18 - 2 + 3) * GameForm.MenuTime[0] / 3, ((panelH + 4) * 3 + 24 - 2) * GameForm.MenuTime[0] / 3 - 1);
					g.SetColor(215, 222, 234);
					g.DrawRect(bsx, bsy + 1, (panelW * 2 + 18 + 3) * GameForm.MenuTime[0] / 3, ((panelH + 4) * 3 + 24) * GameForm.MenuTime[0] / 3 - 1);
					g.SetColor(215, 222, 234);
					g.FillRect(bsx + 0 + (panelW * 2 + 13), bsy - 24 + 46 + 1, 7, panelH * 3 + 13 - 1);
					//下部色
					g.SetColor(66, 75, 95);
					g.FillRect(bsx - 2, bsy + 181, 154, 3);

					//メニュー
					g.DrawImage(GameForm.imgInterface[0], bsx - 1, bsy, 0, 65, 51, 23);
					g.DrawImage(GameForm.imgInterface[0], bsx - 1 + 50, bsy, 51, 65, 53, 23);
					g.DrawImage(GameForm.imgInterface[0], bsx - 1 + 99, bsy, 51, 65, 53, 23);
					g.DrawImage(GameForm.imgInterface[0], bsx - 1 + 2, bsy + 1, 51, 66, 49, 20);
					// Three tab images are laid down, then the active tab's piece is drawn over
					// them at 49*FormX.
					g.DrawImage(GameForm.imgInterface[0], bsx + 1 + 49 * GameForm.FormX, bsy + 1, 2, 66, 49, 20);
					for (int i = 0; i < 3; i++)
					{
						// Tab touch values are 0x50000 | tab index, with margins that enlarge the
						// hit area beyond the drawn tab.
						GameView.AddTouch(g, 3, bsx + 1 + 49 * i, bsy + 1, 49, 20, 0x50000 | i, TouchOption.Create().Margin(2, 2, 30, 0));
					}
					g.SetColor(61, 40, 20);
					if (GameForm.FormX == 0)
					{
						g.SetColor(242, 241, 239);
					}
					g.DrawString(LF("11,,+1"), "環境", bsx + 0 + 13, bsy - 24 + 41 - 12);
					g.SetColor(61, 40, 20);
					// Each tab label gets a badge when any building in that tab has
					// KentikuHakkenNew of 1 or 2. This needs one pass over KentikuMax per tab.
					int sinsei = 0;
					for (int j = 0; j < GameForm.KentikuMax; j++)
					{
						if (GameForm.KentikuHakkenNew[j] > 0 && GameForm.KentikuHakkenNew[j] <= 2)
						{
							if (GameForm.KentikuFormX[j] == 0)
							{
								sinsei++;
							}
						}
					}
					if (sinsei > 0)
					{
						g.DrawImage(GameForm.imgMain, bsx + 0 + 13 - 14, bsy - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					if (GameForm.FormX == 1)
					{
						g.SetColor(242, 241, 239);
					}
					g.DrawString(LF("11,-2,+1"), "産業A", bsx + 0 + 13 + 48, bsy - 24 + 41 - 12);
					sinsei = 0;
					for (int j = 0; j < GameForm.KentikuMax; j++)
					{
						if (GameForm.KentikuHakkenNew[j] > 0 && GameForm.KentikuHakkenNew[j] <= 2)
						{
							if (GameForm.KentikuFormX[j] == 1)
							{
								sinsei++;
							}
						}
					}
					if (sinsei > 0)
					{
						g.DrawImage(GameForm.imgMain, bsx + 0 + 13 + 48 - 14, bsy - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					g.SetColor(61, 40, 20);
					if (GameForm.FormX == 2)
					{
						g.SetColor(242, 241, 239);
					}
					g.DrawString(LF("11,-2,+1"), "産業B", bsx + 0 + 13 + 96, bsy - 24 + 41 - 12);
					sinsei = 0;
					for (int j = 0; j < GameForm.KentikuMax; j++)
					{
						if (GameForm.KentikuHakkenNew[j] > 0 && GameForm.KentikuHakkenNew[j] <= 2)
						{
							if (GameForm.KentikuFormX[j] == 2)
							{
								sinsei++;
							}
						}
					}
					if (sinsei > 0)
					{
						g.DrawImage(GameForm.imgMain, bsx + 0 + 13 + 96 - 14, bsy - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					//スクロールボタン
					GameView.AddTouch(g, 18, bsx - 1 - (loopCounter_ % 20) / 5, bsy + 20, this.apdat_.resCom_.seb[0], 3, 18, TouchOption.Create().Margin(20, 5, 20, 5));
					GameView.AddTouch(g, 18, bsx - 1 + 147 + (loopCounter_ % 20) / 5, bsy + 20, this.apdat_.resCom_.seb[0], 1, 18, TouchOption.Create().Margin(5, 20, 20, 5));

					// The origin is reset so the info bar spans the screen between the side areas.
					// Its width is ClampMin(GameWidth, 240 + 2*side) minus twice the side width,
					// and its height opens with MenuTime[1].
					int cx = g.GetOriginX();
					int cy = g.GetOriginY();
					g.SetOrigin(0, 0);
					g.DrawScaledImage(GameForm.imgInterface[0], view_.GetSideSoftWidth(), view_.GetGameHeight() - 21
						, AppData.ClampMin(view_.GetGameWidth(), (240 + view_.GetSideSoftWidth() * 2))
						- view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[1] / 3,
					0, 25, 240, 21 * GameForm.MenuTime[1] / 3);
					g.SetColor(30, 30, 30);
					// Only drawn when the cursor slot holds an item. A KentikuAisyo of 5 or less
					// adds an icon at source x 1 + 15*Aisyo and pushes the name right. A positive
					// KentikuHiyou adds a right-aligned price.
					if (GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
					{
						if (GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] <= 5)
						{
							g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 6 + 21, view_.GetGameHeight()
							- 17 + 13 - 12);
							g.DrawImage(GameForm.imgMain, view_.GetSideSoftWidth() + 8,
								view_.GetGameHeight() - 4 - 14 + 1, 1 + 15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]
							, 84, 15, 15);
						}
						else
						{
							g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 8 + 4, view_.GetGameHeight()
							- 17 + 13 - 12);
						}
						if (GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] > 0)
						{
							g.DrawString(MyFormBase.YEN("万", GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]), view_.GetGameWidth() - view_.GetSideSoftWidth() - 8 - 4, view_.GetGameHeight()
							- 17 + 13 - 12, 4);
						}
					}
					// The origin saved before the info bar is put back, so the scrollbar and
					// cursor below use the grid's coordinates.
					g.SetOrigin(cx, cy);

					g.SetColor(83, 69, 26);
					g.FillRect((bsx + 0 + (panelW * 2 + 13) + 2), (bsy + 0 - 24 + 46 + 1), 5, (panelH * 3 + 13 - 1));

					// The form's selection is recomputed from GameForm when it drifts. For
					// example, StatusY 1, StatusX 1 and page 2 give select_ 2 + 4 + 1 = 7, with
					// scrollValue_ 2.
					if (select_ != GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX || GameForm.FormPageNow != scrollValue_)
					{
						scrollValue_ = GameForm.FormPageNow;
						select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
					}
					// The scrollbar region receives FormPageMax + 3 and 3, the visible row count,
					// in the same pattern as the test list.
					GameView.AddTouch(g, 14, bsx + 0 + (panelW * 2 + 13) + 2, bsy + 0 - 24 + 46 + 1, 5, panelH * 3 + 13, 0x40000, TouchOption.Create(GameForm.FormPageMax + 3, 3, 0x20000).Flag(2));
					//カーソル
					g.DrawImage(GameForm.imgMain, bsx - 64 + 122 + (panelW + 5) * GameForm.StatusX + GameForm.KeyAnimeT / 5 % 3, bsy - 24 + 80 + (panelH + 4) * GameForm.StatusY, 66, 0, 18, 20);
				}
				//システムメニュー
				if (GameForm.ModeForm == 2)
				{
					string[] items = { "セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了" };
					// The system menu is 3 + 27 per item high, which is 138 for five items. If it
					// would pass the bottom edge it is lifted. For example, TSubMenuY 138 on a
					// 240-high view becomes 102.
					if (TSubMenuY + (3 + items.Length * 27) > view_.GetGameHeight())
					{
						TSubMenuY = view_.GetGameHeight() - (3 + items.Length * 27);
					}
					DrawMenu(g, items, TSubMenuX, TSubMenuY, GameForm.StatusY);
				}
				//設定
				if (GameForm.ModeForm == 3)
				{
					GameForm.DrawWindow(g, 210, 217, 0, "設定変更");
					GameForm.DrawBox(g, 21, 38, 219, 188);
					// DEF holds the window box bounds, read only through the WNDRET_BOX_* indices.
					// Rows start 20 px inside the box's left and top.
					int[] DEF = new int[]
					{
						43, 225, 213, 15, 200, 200,
						39, 221, 188, 19
					};
					//コンフィグ描画
					bsx = DEF[MyFormBase.WNDRET_BOX_LEFT] + 20;
					bsy = DEF[MyFormBase.WNDRET_BOX_TOP] + 20;
					int addY = 24;
					int etcBsx = bsx + 65;
					int etcRight = DEF[MyFormBase.WNDRET_BOX_RIGHT] - 15;
					// Six config rows are laid out 24 px apart. bsy advances after every row,
					// including the skipped currency row.
					for (int i = 0; i < 6; i++)
					{
						// In languages other than en-US and ja-JP, the currency row is skipped. Its y step
						// is cancelled so that the rows after it close the gap.
						if (Language.GetLanguageCode() != "en-US" && Language.GetLanguageCode() != "ja-JP" && i == CONFIG_CURRENCY)
						{
							bsy -= addY;
						}
						else
						{
							// The highlight width depends on the row: 36 by default, 54 for BGM
							// and SE, and 48 for currency and orientation. Outside Japanese it is
							// a fixed 56.
							bsw = 36;
							if (i == CONFIG_BGM || i == CONFIG_SE)
							{
								bsw = 54;
							}
							if (i == CONFIG_CURRENCY || i == CONFIG_ORIENTATION)
							{
								bsw = 48;
							}
							if (select_ == i)
							{
								g.SetColor(159, 189, 255);
								if (MyFormBase.Jp())
								{
									g.FillRect(bsx - 1, bsy - 1, bsw + 2, 14);
								}
								else
								{
									g.FillRect(bsx - 1, bsy - 1, 56, 14);
								}
							}
							int ofsx = bsx + 30;
							// The region from x=-120 to just past the label selects the row
							// itself, with value 0x20000 | row.
							GameView.AddTouch(g, 6, -120, bsy - 6, 120 + ofsx, addY, 0x20000 | i);
							g.SetColor(30, 30, 30);
							g.DrawString(CONFIG_NAMES[i], bsx, bsy);
							// Reversed rows flip the stored value with (value+1)%2, so 0 becomes 1
							// and 1 becomes 0.
							int value = GetTouchValue(CONFIG_VALUES[i], 0);
							if (CONFIG_VALUE_REVERSE[i])
							{
								value = (value + 1) % 2;
							}
							// BGM and SE rows show their number, two step regions with different
							// ExtendValues, and a horizontal drag strip between them.
							if (i == CONFIG_BGM || i == CONFIG_SE)
							{
								g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
								g.DrawString(value, etcBsx - 12, bsy, 4);
								GameView.AddTouch(g, 21, ofsx, bsy - 6, etcBsx + 20 - ofsx, addY, 0x20000 | i, TouchOption.Create().ExtendValues(0x10010));
								GameView.AddTouch(g, 20, etcRight - 20, bsy - 6, 240, addY, 0x20000 | i, TouchOption.Create().ExtendValues(0x10012));
								GameView.AddTouch(g, 19, etcBsx + 25, bsy - 6, etcRight - etcBsx - 50, addY, CONFIG_VALUES[i], TouchOption.Drag(g.GetOriginX() + etcBsx + 25, g.GetOriginY(), etcRight - etcBsx - 50, 0, 6, 0).Flag(0x04).ExtendValues(0x20000 | i));
							}
							else
							{
								// For other rows, each option gets an area from
								// GetEvenlyDivisionArea between etcBsx and etcRight. An option is
								// highlighted when value equals its index. For orientation, option
								// 0 matches value -1 and option 1 matches any other value.
								int optionCount = CONFIG_VALUE_NAMES[i].Length;
								for (int j = 0; j < optionCount; j++)
								{
									int[] xy = apdat_.GetEvenlyDivisionArea(etcBsx, etcRight, 2, j, 2);
									bool highlight = false;
									if (i == CONFIG_ORIENTATION)
									{
										if (j == 0 && value == -1)
										{
											highlight = true;
										}
										if (j == 1 && value != -1)
										{
											highlight = true;
										}
									}
									else if (value == j)
									{
										highlight = true;
									}
									if (highlight)
									{
										g.SetColor(159, 189, 255);
										g.FillRect(xy[0] + (xy[1] - xy[0]) / 2 - 26 - 1, bsy - 1, 54, 14);
									}
									g.SetColor(30, 30, 30);
									// The first speed option is greyed out, and its value forced
									// to 0, until sysSave_.ints[10] is non-zero.
									if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[10] == 0)
									{
										g.SetColor(128, 128, 128);
									}
									if (i == CONFIG_ORIENTATION && Config.TRIAL_VERSION && j == 0)
									{
										g.SetColor(128, 128, 128);
									}
									g.DrawString(CONFIG_VALUE_NAMES[i][j], xy[0] + (xy[1] - xy[0]) / 2, bsy, 2);
									int optionValue = 0;
									// Orientation option 0 stores -1 and option 1 stores the app's
									// current orientation. In the trial build option 0 also stores
									// the current orientation, so -1 cannot be chosen there.
									if (i == CONFIG_ORIENTATION)
									{
										if (j == 0)
										{
											optionValue = -1;
										}
										else
										{
											optionValue = app_.GetOrientation();
										}
										if (i == CONFIG_ORIENTATION && j == 0 && Config.TRIAL_VERSION)
										{
											optionValue = app_.GetOrientation();
										}
									}
									else
									{
										// Other options store their index, flipped on reversed
										// rows. On a reversed row, option 0 first becomes 1, but
										// the locked speed case then forces it back to 0.
										optionValue = j;
										if (CONFIG_VALUE_REVERSE[i])
										{
											optionValue = (optionValue + 1) % 2;
										}
										if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[10] == 0)
										{
											optionValue = 0;
										}
									}
									// The first option's region starts at ofsx and ends 2 px past
									// its area. Later options start 2 px before their area and run
									// 240 px wide.
									if (j == 0)
									{
										GameView.AddTouch(g, 6, ofsx, bsy - 6, xy[1] + 2 - ofsx, addY, Tv(CONFIG_VALUES[i], optionValue), TouchOption.Create().ExtendValues(0x20000 | i));
									}
									else
									{
										GameView.AddTouch(g, 6, xy[0] - 2, bsy - 6, 240, addY, Tv(CONFIG_VALUES[i], optionValue), TouchOption.Create().ExtendValues(0x20000 | i));
									}
								}
								// Left and right arrows bob outward with loopCounter_.
								apdat_.resCom_.DrawSeb(g, etcBsx - 7 - loopCounter_ % 20 / 5, bsy + 4, 0, 3);
								apdat_.resCom_.DrawSeb(g, etcRight + loopCounter_ % 20 / 5, bsy + 4, 0, 1);
							}
						}
						bsy += addY;
					}

					// The footer text depends on the selected row. Rows without a case leave the
					// footer empty.
					bsy = GetBoxFooterY(DEF[MyFormBase.WNDRET_BOX_BOTTOM]);
					if (select_ == CONFIG_QUALITY)
					{
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("速度優先にすると一部の演出や", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
						g.DrawString("表示が削除されます", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18, 17);
					}
					else if (select_ == CONFIG_SPEED)
					{
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("ゲームの動作速度を変更します", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
						g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
						g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18);
					}
					else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
					{
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("ゲーム中のボリュームを", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
						g.DrawString("設定します", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18, 17);
					}
					else if (select_ == CONFIG_CURRENCY)
					{
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("お金の表記を変更できます", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
						g.DrawString("\\100 = $1というレートです", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18, 17);
					}
					else if (select_ == CONFIG_ORIENTATION)
					{
						if (Config.TRIAL_VERSION)
						{
							g.SetColor(Graphics.GetColorOfRGB(0xFF, 0x1E, 0x1E));
							g.DrawString("横画面モードは", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
							g.DrawString("正式版でご利用頂けます!!", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18, 17);

						}
						else
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("本体の向きに合わせて", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy, 17);
							g.DrawString("画面を回転するか設定します", DEF[MyFormBase.WNDRET_BOX_LEFT] + 15, bsy + 18, 17);
						}
					}
				}
				//データ
				int gox = view_.GetSideSoftWidth();
				int ggw = view_.GetGameWidth();
				// dsf scales the 240-wide legend to the usable width. For example, width 400 with
				// side 40 gives 320/240 ≈ 1.33.
				float dsf = (ggw - gox * 2) / 240f;
				if (GameForm.ModeForm == 4)
				{
					int cx = g.GetOriginX();
					int cy = g.GetOriginY();
					g.SetOrigin(0, 0);
					// Until GameView reports the first touch for id 17, a whole-screen drag region
					// with Flag(40) is registered. After that, the region is the view area plus 23
					// px.
					if (this.view_.CheckFirstTouch(17))
					{
						GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0x000000, TouchOption.Drag(1, 1).Flag(40));
					}
					else
					{
						GameView.AddTouch(g, 17, 0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0x000000, TouchOption.Drag(1, 1));
					}
					GameForm.RefreshMode = 0;
					int y;
					// centerX places the isometric map in the middle of the view. With a 40x40 map
					// on a 240-wide view it is 120 + 160 - 160 - 2 = 118.
					int centerX = ggw / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
					int centerY = view_.GetGameHeight() / 2 - 60;
					if (GameForm.RefreshMode == 0)
					{
						g.SetColor(6, 150, 255);
						g.FillRect(0, 22, ggw, view_.GetGameHeight() - 40 - 22);
						g.SetColor(161, 211, 238);
						g.FillRect(8, 30, ggw - 18, view_.GetGameHeight() - 30 - 48);
						g.SetClip(10, 32, ggw - 20, view_.GetGameHeight() - 50);
						// The backdrop is a gradient of 2 px bands, clipped to the inner frame.
						for (int i = 0; i < (view_.GetGameHeight() - 82) / 2; i++)
						{
							int[] col = new int[] { 48, 162, 224 };
							int[] col2 = new int[] { 197, 231, 250 };
							g.SetColor(col[0] + (col[1] - col[0]) * i / ((view_.GetGameHeight() - 82) / 2), col[1] + (col2[1] - col[1]) * i / ((view_.GetGameHeight() - 82) / 2), col[2] + (col2[2] - col[2]) * i / ((view_.GetGameHeight() - 82) / 2));
							g.FillRect(10, 32 + i * 2, ggw - 20, 2);
						}
						g.ClearClip();
						// Tiles within 2 of any map edge are skipped. Each tile sits at x =
						// centerX - 4 + 4(X-Y) and y = centerY + 2(X+Y) - height, where height is
						// MapTakasa/20*2. For example, 45 gives 4. MapIndex 0, 1 and 2 choose
						// fixed icons. Index 3 picks its icon from the KentikuMode of the building
						// on that tile: 5, 1, 3 or any other.
						for (int Y = 0; Y < GameForm.MapMaxY; Y++)
						{
							for (int X = 0; X < GameForm.MapMaxX; X++)
							{
								if (X >= 2 && Y >= 2 && X < GameForm.MapMaxX - 2 && Y < GameForm.MapMaxY - 2)
								{
									y = GameForm.MapTakasa[X][Y] / 20 * 2;
									if (GameForm.MapIndex[X][Y] == 0)
									{
										g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 1, 32, 10, 9);
									}
									else if (GameForm.MapIndex[X][Y] == 1)
									{
										g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 34, 32, 10, 9);
									}
									else if (GameForm.MapIndex[X][Y] == 2)
									{
										g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 23, 32, 10, 9);
									}
									else if (GameForm.MapIndex[X][Y] == 3)
									{
										if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[X][Y]]] == 5)
										{
											g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 12, 32, 10, 9);
										}
										else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[X][Y]]] == 1)
										{
											g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 67, 32, 10, 9);
										}
										else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[X][Y]]] == 3)
										{
											g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 45, 32, 10, 9);
										}
										else
										{
											g.DrawImage(GameForm.imgDataIcon, centerX - 4 + X * 4 - Y * 4, centerY + X * 2 + Y * 2 - y - 1
											, 56, 32, 10, 9);
										}
									}
								}
							}
						}
						GameForm.RefreshMode = 1;
					}
					// The footer band is 20 strips of 2 px, shaded from col toward col2.
					for (int i = 0; i < 20; i++)
					{
						int[] col = new int[] { 170, 226, 240 };
						int[] col2 = new int[] { 244, 253, 255 };
						g.SetColor(col[0] + (col[1] - col[0]) * i / 20, col[1] + (col2[1] - col[1]) * i / 20, col[2] + (col2[2] - col[2]) * i / 20);
						g.FillRect(0, view_.GetGameHeight() - 40 + i * 2, ggw, 2);
					}
					g.SetColor(204, 238, 246);
					g.FillRect(0, view_.GetGameHeight() - 40 + 0, ggw, 1);
					g.SetColor(159, 231, 230);
					g.FillRect(gox, view_.GetGameHeight() - 38, ggw - gox * 2, 27 + 8);
					g.SetColor(207, 240, 218);
					g.FillRect(gox + 1, view_.GetGameHeight() - 40 + 3, ggw - gox * 2 - 2, 27 + 6);
					g.SetColor(238, 252, 189);
					g.FillRect(gox + 2, view_.GetGameHeight() - 40 + 4, ggw - gox * 2 - 4, 27 + 4);
					// Legend swatches use 3 columns 52 px apart, scaled by dsf, and 2 rows 18 px
					// apart. Each is a black 9x9 square with a coloured 7x7 square inset by 1 px.
					// Outside Japanese they shift 4 px left.
					for (int i = 0; i < 6; i++)
					{
						g.SetColor(0, 0, 0);
						g.FillRect((47 + 52 * (i % 3)) * dsf + gox + (MyFormBase.Jp() ? 0 : -4)
						, view_.GetGameHeight() - 240 + 180 + 27 + 18 * (i / 3), 9, 9);
						if (i == 0)
						{
							g.SetColor(191, 191, 191);
						}
						if (i == 1)
						{
							g.SetColor(255, 255, 0);
						}
						if (i == 2)
						{
							g.SetColor(255, 0, 255);
						}
						if (i == 3)
						{
							g.SetColor(36, 219, 0);
						}
						if (i == 4)
						{
							g.SetColor(108, 175, 255);
						}
						if (i == 5)
						{
							g.SetColor(240, 98, 20);
						}
						g.FillRect((47 + 52 * (i % 3) + 1) * dsf + gox + (MyFormBase.Jp() ? 0 : -4)
						, view_.GetGameHeight() - 240 + 180 + 27 + 18 * (i / 3) + 1, 7, 7);
					}


					//タイトル描画
					string title = MyFormBase.LT(GameForm.MapName[GameForm.TownIndex]) + " " + MyFormBase.LT("全体マップ");
					// The title is drawn twice, 1 px apart, to give a shadow.
					g.SetColor(157, 128, 95);
					g.DrawString(title, ggw / 2, centerY - 24 + 1, 2);
					g.SetColor(240, 240, 240);
					g.DrawString(title, ggw / 2, centerY - 24, 2);
					//区画名
					g.SetColor(5, 103, 255);
					// Label x positions are 13 px right of their swatch columns, with a 5 px left
					// shift outside Japanese.
					g.DrawString(LF("11,,+1"), "道路", 60 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 18 - 12);
					g.DrawString(LF("11,,+1"), "森林", 60 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 12);
					g.DrawString(LF("11,,+1"), "住宅 ", 112 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 18 - 12);
					g.DrawString(LF("11,,+1"), "湖 ", 112 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 12);
					g.DrawString(LF("11,,+1"), "ｵﾌｨｽ", 164 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 18 - 12);
					g.DrawString(LF("11,,+1"), "会社", 164 * dsf + gox + (MyFormBase.Jp() ? 0 : -5), view_.GetGameHeight() - 7 - 12);
					// The camera rectangle maps world coordinates to the minimap at 1/7 scale. Its
					// size is the view size *100/scale_/7, so width 240 at scale_ 100 gives 34. It
					// turns red while touchBuildDrag_ is set.
					g.SetColor(113, 124, 255);
					if (touchBuildDrag_)
					{
						g.SetColor(255, 124, 113);
					}
					g.DrawRect(centerX + GameForm.CameraX / 7, centerY + GameForm.CameraY / 7, view_.GetGameWidth() * 100 / GameForm.scale_ / 7, view_.GetGameHeight() * 100 / GameForm.scale_ / 7);
					// The pointer cross is two zero-width rectangles, each 4 px long, centred on
					// PointerX/7 and PointerY/7.
					g.DrawRect(centerX + GameForm.PointerX / 7, centerY + GameForm.PointerY / 7 - 2, 0, 4);
					g.DrawRect(centerX + GameForm.PointerX / 7 - 2, centerY + GameForm.PointerY / 7, 4, 0);
					// The walking figures take their frame from WalkAnime[KeyAnimeT/6%4].
					GameForm.DrawHuman(g, (int)(9f * dsf + gox), view_.GetGameHeight() - 34, 0, 0
					, 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					GameForm.DrawHuman(g, (int)(216f * dsf + gox), view_.GetGameHeight() - 34, 30, 22
					, 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);


					g.SetOrigin(cx, cy);
				}

				// The remaining draw steps are called only for type 9 and in this order, so each
				// draws over the layers before it.
				_draw2(g);
				_draw3(g);
				_draw4(g);
				_draw5(g);
				_draw6(g);
				_draw7(g);
				_draw8(g);
				_draw9(g);
			}
		}

	}
}
