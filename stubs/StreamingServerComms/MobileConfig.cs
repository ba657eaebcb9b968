// Stand-in for the outside contract library of the streaming server service: the mobile application configuration helpers.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Melledor.StreamingServer.Common
{
    static class ConfigXml
    {
        /// <summary>
        /// Copies every setting of the XML onto target; an empty or null XML gives the defaults of
        /// a new instance.
        /// </summary>
        internal static void Import(object target, string xml)
        {
            object source = string.IsNullOrEmpty(xml) ? System.Activator.CreateInstance(target.GetType())
                : new XmlSerializer(target.GetType()).Deserialize(new StringReader(xml));
            Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.CopyProperties(target, source);
        }

        internal static string Generate(object source)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(source.GetType()).Serialize(writer, source);
                return writer.ToString();
            }
        }
    }

    public class Themecolour
    {
        public byte A { get; set; } = 255;
        public byte R { get; set; }
        public byte G { get; set; } = 120;
        public byte B { get; set; } = 215;
    }

    public class ClientServer
    {
        public string Host { get; set; } = "";
        public string Username { get; set; } = "";
        public int Port { get; set; } = 4444;
        public int Encryption { get; set; }
    }

    public class ClientServers
    {
        public List<ClientServer> ServerList { get; set; } = new List<ClientServer>();
    }

    public class MobileClientConfigHelper
    {
        public bool PauseButton { get; set; } = true;
        public bool ProfileChange { get; set; } = true;
        public bool ProfileDecrement { get; set; }
        public bool ProfileProgressiveChanges { get; set; }
        public bool ShowBandwidth { get; set; }
        public int Layout { get; set; }
        public int PtzLockDuration { get; set; } = 1;
        public int DefaultServer { get; set; }
        public Themecolour Themecolour { get; set; } = new Themecolour();
        public bool PTTPressandHold { get; set; }
        public bool PtzProtectionPermission { get; set; } = true;
        public bool PauseAndZoomPermission { get; set; } = true;
        public bool ShowBandwidthPermission { get; set; } = true;
        public bool PttPressAndHoldPermission { get; set; } = true;
        public bool ShowRecordButton { get; set; }
        public ClientServers Servers { get; set; } = new ClientServers();

        public void ImportConfigFromXml(string xml) => ConfigXml.Import(this, xml);

        public string GenerateConfigXml() => ConfigXml.Generate(this);
    }

    public class Profile
    {
        public string Name { get; set; } = "";
        public int Frames { get; set; }
        public int Bitrate { get; set; }
        public string Resolution { get; set; } = "";
    }

    public class Profiles
    {
        public List<Profile> ProfileList { get; set; } = new List<Profile>();
    }

    public class EncoderServer
    {
        public string Host { get; set; } = "";
        public string Streamid { get; set; } = "";
        public int Port { get; set; } = 8000;
        public int Encryption { get; set; }
    }

    public class EncoderServers
    {
        public List<EncoderServer> ServerList { get; set; } = new List<EncoderServer>();
    }

    public class RTSPSource
    {
        public string Address { get; set; } = "";
        public int Transport { get; set; } = 1;

        public override string ToString() => Address;
    }

    public class RTSPSources
    {
        public List<RTSPSource> Sources { get; set; } = new List<RTSPSource>();
    }

    public class MobileEncoderConfigHelper
    {
        public bool BTMic { get; set; }
        public bool PTTAudio { get; set; }
        public bool PreeventBuffer { get; set; }
        public bool ArchiveAudio { get; set; } = true;
        public int Archivemaxsize { get; set; } = 4000;
        public string DefaultProfile { get; set; } = "Medium";
        public Profiles Profiles { get; set; } = new Profiles
        {
            ProfileList =
            {
                new Profile { Name = "Low", Frames = 10, Bitrate = 256, Resolution = "352*288" },
                new Profile { Name = "Medium", Frames = 15, Bitrate = 768, Resolution = "640*480" },
                new Profile { Name = "High", Frames = 25, Bitrate = 2048, Resolution = "1280*720" }
            }
        };
        public bool AutoConnect { get; set; }
        public bool DateTimeOverlay { get; set; } = true;
        public bool H265 { get; set; }
        public bool LiveAudio { get; set; } = true;
        public bool LiveVideo { get; set; } = true;
        public bool Backgroundmode { get; set; }
        public bool Sendlocation { get; set; }
        public int Layout { get; set; }
        public int PreeventBufferDuration { get; set; } = 10;
        public int ProfileAutoChangeTime { get; set; } = 30;
        public int ProfileDecreaseTime { get; set; } = 60;
        public Themecolour Themecolour { get; set; } = new Themecolour();
        public int Videosource { get; set; }
        public bool Defaultfocus { get; set; }
        public bool Defaultmacro { get; set; }
        public bool Defaultautofocus { get; set; } = true;
        public bool Defaulttorch { get; set; }
        public int RecordingSelection { get; set; } = 1;
        public EncoderServers Servers { get; set; } = new EncoderServers();
        public RTSPSources Rtspsources { get; set; } = new RTSPSources();
        public bool RtspSourcesPermission { get; set; } = true;
        public bool TimeDateOverlayPermission { get; set; } = true;
        public bool AutoConnectPermission { get; set; } = true;
        public bool LiveVideoPermission { get; set; } = true;
        public bool LiveAudioPermission { get; set; } = true;
        public bool PTTAudioPermission { get; set; } = true;
        public bool BluetoothMicPermission { get; set; } = true;
        public bool RecordingPermission { get; set; } = true;
        public bool SendLocationPermission { get; set; } = true;
        public bool AutoIncrementProfilePermission { get; set; } = true;
        public bool AutoChangeProfilePermission { get; set; } = true;
        public bool ResetProfilesPermission { get; set; }
        public bool ProfileEditingPermission { get; set; } = true;

        public void ImportConfigFromXml(string xml) => ConfigXml.Import(this, xml);

        public string GenerateConfigXml() => ConfigXml.Generate(this);
    }
}
