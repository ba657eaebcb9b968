namespace StreamingServerServiceConfigurationToolWCF
{
    using System;
    using System.Collections.Generic;
    using Melledor.StreamingServer.Comms.WCF;



    /// <summary>
    /// Helperclass for general helpfunctions
    /// </summary>
    class HelperFunctions
    {
        /// <summary>
        /// Takes one licence of the given type from the matching counter. A counter that is already
        /// zero or below is left unchanged, so counts never go lower through this method. Any other
        /// licence type changes nothing.
        /// </summary>
        internal static void UpdateAvailableEncoderLicencesFromEncoderType(EncoderLicenceType encLicenceType, ref int availableUnrestricted, ref int availableVB3X, ref int availableVB2X, ref int availableVB1X)
        {
            switch (encLicenceType)
            {
                case EncoderLicenceType.Unrestricted:
                    if (availableUnrestricted > 0)
                    {
                        availableUnrestricted--;
                    }
                    break;
                case EncoderLicenceType.VB3X:
                    if (availableVB3X > 0)
                    {
                        availableVB3X--;
                    }
                    break;
                case EncoderLicenceType.VB2X:
                    if (availableVB2X > 0)
                    {
                        availableVB2X--;
                    }
                    break;
                case EncoderLicenceType.VB1X:
                    if (availableVB1X > 0)
                    {
                        availableVB1X--;
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Generates a WCF connection string for SSS on the given machine and port
        /// </summary>
        /// <param name="machineName">The name of the machine that SSS is on (use the full dns name)</param>
        /// <param name="port">The port that SSS is running on (Default is: 8048)</param>
        /// <returns>The connection string</returns>
        public static string GenerateWCFConnectionAddressForSSS(string machineName, int port)
        {
            return string.Format("net.tcp://{0}:{1}/StreamingServerService", machineName, port);
        }

        /// <summary>
        /// This function parses a string into its constituent parts machine and port
        /// </summary>
        /// <param name="input">The input string to be parsed</param>
        /// <param name="machineName">The parsed machine name</param>
        /// <param name="port">The parsed port number. 0 for not found</param>
        /// <returns>true if successfully parsed, false if error</returns>
        public static bool GetMachineAndPortFromWCFConnectionAddressSSS(string input, out string machineName, out int port)
        {
            //Default nulls
            machineName = "";
            // On every failure the out values stay at "" and 0, so callers can rely on them even
            // when false is returned.
            port = 0;

            try
            {
                //Find machineName and port ( EXPECTING: net.tcp://localhost:8048/StreamingServerService)

                int index = input.IndexOf("//");
                // Requires at least one character before "//", so an input with no scheme fails.
                // Everything before "//" is accepted as the scheme without being checked against
                // net.tcp.
                if (index < 1)
                {
                    return false;
                }
                string prefix = input.Substring(0, index) + "//";

                //Start here as far as we are concerned
                string workingstr = input.Substring(index + 2);
                //Find the end of the urlpart
                index = workingstr.IndexOf("/");
                if (index < 1)
                {
                    return false;
                }

                string url = workingstr.Substring(0, index);
                string postfix = "/" + workingstr.Substring(index + 1);

                //url should now be has the machinename and port
                string[] urlParts = url.Split(':');
                // Exactly one colon is required, so a name without a port, or an IPv6 literal with
                // several colons, fails here.
                if (urlParts.Length != 2)
                {
                    return false;
                }

                machineName = urlParts[0];
                // int.Parse throws on a non-numeric or out-of-range port, and the catch turns that
                // into false. The port is not checked against the valid range, so a value such as
                // 0 or 99999 still parses.
                port = int.Parse(urlParts[1]);

                //Done!
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// For creating a bespoke message containing an error message and a list of server names there was a failure on 
        /// in any number of updates, this method allows a single pretty to be displayed 
        /// containing all the information. If no servers are failed, this will return emtpy string.
        /// Use this intead of GenerateFailedOnServersMessageFull at all times now
        /// </summary>
        /// <param name="failedUpdates">List of server names the failures happened on</param>
        /// <returns>Message ready to display to the user!</returns>
        public static string GenerateFailedOnServersMessage(List<string> failedUpdates)
        {
            if ((failedUpdates == null) || (failedUpdates.Count == 0))
            {
                return "";
            }

            string failures = " failed on servers:";

            // A single server goes on the same line as the text. Several servers each go on their
            // own CRLF line after the heading. The text starts with a space so callers can put an
            // operation name in front of it.
            if (failedUpdates.Count == 1)
            {
                failures = " failed on server: " + failedUpdates[0];
            }
            else
            {                
                foreach (string failedonServer in failedUpdates)
                {
                    failures += "\r\n" + failedonServer;
                }
            }

            return failures;
        }
    }

}
