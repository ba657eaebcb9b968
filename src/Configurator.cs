/*
 * Plain data holders for encoding profiles and encoder servers. A profile stores its resolution
 * with '*' as the separator and exposes an 'x' form for display. The wrapper types add a Default
 * flag to a profile or a server.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	public class ProfileDefinition
	{
		public string Name { get; set; }
		public int FramesPerSecond { get; set; }
		public int BitRate { get; set; }
		public string Resolution { get; set; }
		public string DisplayResolution
		{
			// For example, a stored "640*480" reads as "640x480", and setting "640x480" stores
			// "640*480".
			get { return Resolution.Replace('*', 'x'); }
			set { Resolution = value.Replace('x', '*'); }
		}

		public ProfileDefinition()
		{
		}

		public ProfileDefinition(string name, int framesPerSecond, int bitRate, string resolution)
		{
			Name = name;
			FramesPerSecond = framesPerSecond;
			BitRate = bitRate;
			Resolution = resolution;
		}

		public ProfileDefinition(string name, int framesPerSecond, int bitRate, string resolution, bool isDisplayResolution)
		{
			Name = name;
			FramesPerSecond = framesPerSecond;
			BitRate = bitRate;
			// Lets callers pass either form, and the display form is converted to '*' before it is
			// stored.
			if (isDisplayResolution)
				DisplayResolution = resolution;
			else
				Resolution = resolution;
		}

		public override string ToString()
		{
			// The text form of a profile is just its name.
			return Name;
		}
	}

	public class UIProfileDefinition
	{
		public bool Default { get; set; }
		public ProfileDefinition Profile { get; set; }
	}

	public class UIEncoderServer
	{
		public bool Default { get; set; }
		public string Host { get; set; }
		public string Streamid { get; set; }
		public int Port { get; set; }
		public int Encryption { get; set; }
	}
}
