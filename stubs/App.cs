// Stand-in for the framework's application (the type of a form's app_): the device's current
// screen orientation.
namespace kairo.unity
{
	public class App
	{
		public int orientation_;

		public int GetOrientation()
		{
			return orientation_;
		}
	}
}
