namespace main
{
	using UnityEngine;
	using App = kairo.unity.App;
	using Canvas = kairo.unity.ui.Canvas;
	using FormManager = kairo.unity.form.FormManager;
	using GameForm = form.GameForm;
	using GameView = surface.GameView;
	using Graphics = kairo.unity.ui.Graphics;
	using Image = kairo.unity.ui.Image;
	using MyFormBase = form.MyFormBase;
	using SubForm = form.SubForm;

	/// <summary>
	/// The game's script: the engine calls Start() once, Update() each frame, and Touch() for a
	/// touch on the screen.
	/// </summary>
	public class GameMain : MonoBehaviour
	{
		public AppData apdat_;
		public GameView view_;
		public Canvas canvas_;
		public Graphics g_;
		public FormManager formMan_;
		public App app_;

		public void Start()
		{
			apdat_ = new AppData();
			view_ = new GameView(240, 320, 0);
			canvas_ = new Canvas();
			g_ = new Graphics();
			formMan_ = new FormManager();
			apdat_.formMan_ = formMan_;
			app_ = new App();
			GameForm.Init();
			// The art is not to be had: blank placeholders.
			GameForm.imgInterface = new Image[6];
			for (int i = 0; i < GameForm.imgInterface.Length; i++)
			{
				GameForm.imgInterface[i] = new Image("imgInterface" + i);
			}
			GameForm.imgBill = new Image[GameForm.TABLE];
			for (int i = 0; i < GameForm.imgBill.Length; i++)
			{
				GameForm.imgBill[i] = new Image("imgBill" + i);
			}
			GameForm.imgMain = new Image("imgMain");
			GameForm.imgDataIcon = new Image("imgDataIcon");
			GameForm.imgItem = new Image("imgItem");
			GameForm.imgSeason = new Image("imgSeason");
			GameForm.imgNum = new Image("imgNum");
			GameForm.imgFace = new Image("imgFace");
			GameForm.imgBody = new Image("imgBody");
			apdat_.resCom_.seb[0] = new Image("seb0", 8, 13);
			Open(new SubForm(9));
		}

		/// <summary>
		/// Gives a form what it draws with and pushes it on the form stack.
		/// </summary>
		public void Open(MyFormBase form)
		{
			form.apdat_ = apdat_;
			form.view_ = view_;
			form.formMan_ = formMan_;
			form.canvas_ = canvas_;
			form.app_ = app_;
			formMan_.Push(form);
		}

		public void Update()
		{
			GameView.ClearTouch();
			formMan_.Draw(g_);
		}

		public GameView.TouchArea Touch(int x, int y)
		{
			return view_.Touch(x, y, formMan_.GetTopForm());
		}
	}
}
