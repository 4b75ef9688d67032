using PrineMex.Domain.Enums;

namespace PrineMex.Utilities
{
    public static class LsAgentScanSourceMethods
    {
        /// <summary>
        /// How an agent's scan reached the server, as log lines name it.
        /// </summary>
        public static string GetDescription(LsAgentScanSource source)
        {
            switch (source)
            {
                case LsAgentScanSource.Relay:
                    return "Cloud relay";
                case LsAgentScanSource.RelayServer:
                    return "Relay server";
                case LsAgentScanSource.File:
                    return "File";
                default:
                    return "Direct";
            }
        }
    }
}
