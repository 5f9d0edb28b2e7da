// Stand-in for the framework's image (kairo.unity.ui.Image): a blank placeholder for the
// missing art, a name and a frame size, no pixels.
namespace kairo.unity.ui
{
	public class Image
	{
		public readonly string name_;
		public readonly int frameWidth_;
		public readonly int frameHeight_;

		public Image(string name, int frameWidth = 0, int frameHeight = 0)
		{
			name_ = name;
			frameWidth_ = frameWidth;
			frameHeight_ = frameHeight;
		}
	}
}
