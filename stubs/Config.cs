// Stand-in for the framework's build settings (kairo.common.cfg.Config). This build is the trial.
namespace kairo.common.cfg
{
	public static class Config
	{
		public static readonly bool TRIAL_VERSION = true;
	}
}
