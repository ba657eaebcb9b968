/*
 * Holds a server version that is set only through the constructor; the parameterless constructor
 * leaves it null.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	using System;

	public class ServerInfo
	{
		private Version _serverVersion;

		public ServerInfo()
		{
		}

		public ServerInfo(Version serverVersion)
		{
			this._serverVersion = serverVersion;
		}

		public Version ServerVersion { get { return _serverVersion; } }
	}
}
