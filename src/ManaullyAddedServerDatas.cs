/*
 * Serializable list of ServerData entries, with no members of its own.
 */
using System;
using System.Collections.Generic;

namespace StreamingServerServiceConfigurationToolWCF
{
	[Serializable]
	public class ManaullyAddedServerDatas : List<ServerData>
	{
	}
}
