// Stand-in for the framework's form stack (the type of a form's formMan_): push, pop, the top
// form, and a frame's draw of every form from the bottom up.
using System.Collections.Generic;
using Graphics = kairo.unity.ui.Graphics;

namespace kairo.unity.form
{
	public class FormManager
	{
		private readonly List<FormBase> forms_ = new List<FormBase>();

		public void Push(FormBase form)
		{
			forms_.Add(form);
		}

		public FormBase Pop()
		{
			FormBase top = GetTopForm();
			forms_.Remove(top);
			return top;
		}

		public FormBase GetTopForm()
		{
			return forms_.Count > 0 ? forms_[forms_.Count - 1] : null;
		}

		public void Draw(Graphics g)
		{
			foreach (FormBase form in forms_.ToArray())
			{
				form.Draw(g);
			}
		}
	}
}
