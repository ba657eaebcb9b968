namespace StreamingServerServiceConfigurationToolWCF.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx, written by hand in the form the resource generator gives.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("StreamingServerServiceConfigurationToolWCF.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap adduser { get { return GetBitmap("adduser"); } }
        internal static Bitmap blank { get { return GetBitmap("blank"); } }
        internal static Bitmap cross { get { return GetBitmap("cross"); } }
        internal static Bitmap deleteuser { get { return GetBitmap("deleteuser"); } }
        internal static Bitmap edituser { get { return GetBitmap("edituser"); } }
        internal static Bitmap green { get { return GetBitmap("green"); } }
        internal static Bitmap grey { get { return GetBitmap("grey"); } }
        internal static Bitmap orange { get { return GetBitmap("orange"); } }
        internal static Bitmap recordoff { get { return GetBitmap("recordoff"); } }
        internal static Bitmap recordon { get { return GetBitmap("recordon"); } }
        internal static Bitmap red { get { return GetBitmap("red"); } }
        internal static Bitmap tick { get { return GetBitmap("tick"); } }
        internal static Bitmap tick_orange { get { return GetBitmap("tick_orange"); } }
        internal static Bitmap tick_red { get { return GetBitmap("tick_red"); } }
        internal static Bitmap warning { get { return GetBitmap("warning"); } }
        internal static Bitmap warning_green { get { return GetBitmap("warning_green"); } }
    }
}
