/*
 * Net TCP binding that sets its channel initialization timeout by reading the base class's private
 * transport field through reflection.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	using System;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.Reflection;

	public class MyNetTcpBinding : NetTcpBinding
	{
		public void SetConnectionTimeOut(int seconds)
		{
			// Relies on the non-public field name, and a missing field yields null here, so the
			// call throws.
			TcpTransportBindingElement tte = (TcpTransportBindingElement)typeof(NetTcpBinding).GetField("transport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
			tte.ChannelInitializationTimeout = TimeSpan.FromSeconds(seconds);
		}

	}
}
