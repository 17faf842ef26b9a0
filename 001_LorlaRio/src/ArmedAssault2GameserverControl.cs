using System;

namespace LorlaRio
{
	/// <summary>
	/// Serverseite für ArmA 2: dieselbe Seite wie für ArmA, nur mit dem ArmA 2 Serverprofil.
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
				profile.Server = (value.Server == null) ? new GameServerData() : value.Server;
				base.Settings = profile;
			}
		}
	}
}
