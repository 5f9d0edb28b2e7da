// Stand-in for the framework's canvas (the type of a form's canvas_). No pixels: it keeps the
// linear filter setting as its state.
namespace kairo.unity.ui
{
	public class Canvas
	{
		public bool linearFilter_;

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}
	}
}
