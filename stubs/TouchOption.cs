// Stand-in for the framework's touch options (kairo.unity.surface.TouchOption): each builder
// keeps what it was told and returns the option.
namespace kairo.unity.surface
{
	public class TouchOption
	{
		public int[] create_ = new int[0];
		public int[] drag_;
		public int[] margin_ = { 0, 0, 0, 0 };
		public int extendValues_;
		public int flag_;

		/// <summary>Create(), Create(n) or Create(total, visible, valueBase).</summary>
		public static TouchOption Create(params int[] args)
		{
			return new TouchOption { create_ = args };
		}

		/// <summary>A drag area, of two values or of six.</summary>
		public static TouchOption Drag(params int[] args)
		{
			return new TouchOption { drag_ = args };
		}

		public TouchOption Margin(int left, int top, int right, int bottom)
		{
			margin_ = new[] { left, top, right, bottom };
			return this;
		}

		public TouchOption ExtendValues(int values)
		{
			extendValues_ = values;
			return this;
		}

		public TouchOption Flag(int flag)
		{
			flag_ = flag;
			return this;
		}
	}
}
