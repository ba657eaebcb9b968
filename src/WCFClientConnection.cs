/*
 * Mutable pair of client IP address and user name, both empty strings by default. ToString shows
 * them as "address - user".
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	public class WCFClientConnection
	{
		private string _ipAddress = "";
		private string _user = "";

		public WCFClientConnection()
		{

		}

		public WCFClientConnection(string ipAddress, string user)
		{
			this._ipAddress = ipAddress;
			this._user = user;
		}

		public string IPAddress
		{
			get { return _ipAddress; }
			set { _ipAddress = value; }
		}

		public string User
		{
			get { return _user; }
			set { _user = value; }
		}

		public override string ToString()
		{
			return string.Format("{0} - {1}",IPAddress,User);
		}
	}
}
