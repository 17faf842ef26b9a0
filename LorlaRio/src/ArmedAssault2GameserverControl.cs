namespace LorlaRio
{
	/// <summary>
	/// Server page for ArmA 2: the same page as for ArmA, with the ArmA 2 server profile.
	/// </summary>
	public class ArmedAssault2GameserverControl : ArmedAssaultGameserverControl
	{
		public new ArmedAssault2GameserverProfile Settings
		{
			get
			{
				ArmedAssault2GameserverProfile result = new ArmedAssault2GameserverProfile();
				result.Server = base.Settings.Server;
				return result;
			}
			set
			{
				ArmedAssaultGameserverProfile profile = new ArmedAssaultGameserverProfile();
				profile.Server = value.Server;
				base.Settings = profile;
			}
		}
	}
}
