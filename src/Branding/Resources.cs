namespace StreamingServerServiceConfigurationToolWCF.Branding
{
    /// <summary>
    /// The supplier named in licensing messages.
    /// </summary>
    internal static class Resources
    {
        internal const string CompanyName = "your supplier";
    }
}
