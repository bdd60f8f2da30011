/*
 * Turns JSON text from the console's REST service into the shared result types with
 * System.Text.Json, mostly by deserialising straight into them. Agent, NIC and current-user
 * answers go through private records, so only the fields that are needed are kept. Property names
 * must match the JSON field names exactly, since the default serializer options are
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Torritix.Services.Ph.Ome.ConnectorManager;
using Torritix.Services.PHome.SharedLibrary;

namespace Torritix.Services.PHome.Connectors
{
    /// <summary>
    /// Processor that reads the JSON answers of the OME REST service
    /// </summary>
    public class OmeWebRequestProcessor : IWebRequestProcessor
    {
        private static readonly Version MinimumIdracVersion = new Version(2, 0);

        private record Agent(int Id, string Name, string Version);

        private record Nic(string IpAddress);

        private record CurrentUser(string Role);

        private static T Read<T>(string webResponse) => JsonSerializer.Deserialize<T>(webResponse);

        public List<PhoneHomeAssetsResult> ConvertDeviceResponseToPhomeAssets(string webResponse) =>
            Read<List<PhoneHomeAssetsResult>>(webResponse);

        public List<PhoneHomeAlertsResult> ConvertAlertsResponseToPhomeAlerts(string webResponse) =>
            Read<List<PhoneHomeAlertsResult>>(webResponse);

        public int? ConvertLastAlertIdResponse(string lastAlertIdResponse) => Read<int?>(lastAlertIdResponse);

        public List<int> ConvertAgentResponseToAgentIds(string agentResponse) =>
            Read<List<Agent>>(agentResponse).Select(agent => agent.Id).ToList();

        /// <summary>
        /// Returns the first agent's id as text, or null when the agent list is empty.
        /// </summary>
        public string ConvertAgentResponseToAgentId(string agentResponse) =>
            ConvertAgentResponseToAgentIds(agentResponse).Select(id => id.ToString()).FirstOrDefault();

        // no answer: the service refused the credential
        public SystemCredentialUserType ConvertCurrentUserResponseToSysCredsType(string webResponse) =>
            webResponse == null ? SystemCredentialUserType.Invalid
                : Enum.Parse<SystemCredentialUserType>(Read<CurrentUser>(webResponse).Role);

        public IEnumerable<int> ConvertUserPermissionResponse(string webResponse) => Read<List<int>>(webResponse);

        /// <summary>
        /// Skips NICs whose address is null or empty and returns the first remaining address, or
        /// null if none has one.
        /// </summary>
        public string ConvertNicResponseToIpAddress(string webResponse) =>
            Read<List<Nic>>(webResponse).Select(nic => nic.IpAddress).FirstOrDefault(ip => !string.IsNullOrEmpty(ip));

        public List<SwitchDeviceSerialNumber> ConvertSwitchInfosResponseToSwitchDeviceSerialNumber(string webResponse) =>
            Read<List<SwitchDeviceSerialNumber>>(webResponse);

        public List<Enclosure> ConvertEnclosuresResponseToEnclosures(string webResponse) => Read<List<Enclosure>>(webResponse);

        /// <summary>
        /// True if any agent's name starts with "iDRAC" and its Version parses to at least
        /// MinimumIdracVersion. For example, "2.1" passes, while "1.9" or a string that fails
        /// Version.TryParse does not.
        /// </summary>
        public bool ConvertAgentResponseToSupportedIdracVersion(string webResponse) =>
            Read<List<Agent>>(webResponse).Any(agent => agent.Name.StartsWith("iDRAC")
                && Version.TryParse(agent.Version, out Version version) && version >= MinimumIdracVersion);
    }
}
