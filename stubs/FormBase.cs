// Stand-in for the framework's form (kairo.unity.form.FormBase): a form with an id, drawn by
// the form stack each frame and handed the touches that reach it.
using Graphics = kairo.unity.ui.Graphics;

namespace kairo.unity.form
{
	public class FormBase
	{
		protected int id_;

		public int GetId()
		{
			return id_;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual void Touch(int type, int value)
		{
		}
	}
}
