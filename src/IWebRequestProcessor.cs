/*
 * Declares conversions from raw web response strings into the typed results that IConnector
 * methods return, such as asset, alert, switch and enclosure lists, agent ids and permission sets.
 */
using Torritix.Services.PHome.SharedLibrary;
using System.Collections.Generic;

namespace Torritix.Services.Ph.Ome.ConnectorManager
{
    /// <summary>
    /// Defining the Request Processor Interface which can be implemented for various
    /// processors.
    /// </summary>
    public interface IWebRequestProcessor
    {
        List<PhoneHomeAssetsResult> ConvertDeviceResponseToPhomeAssets(string webResponse);

        List<PhoneHomeAlertsResult> ConvertAlertsResponseToPhomeAlerts(string webResponse);

        /// <summary>
        /// Returns int?, the same type as IConnector.GetLastEventId, so the result can be handed
        /// back as that method's value, null included.
        /// </summary>
        int? ConvertLastAlertIdResponse(string lastAlertIdResponse);

        string ConvertAgentResponseToAgentId(string agentResponse);

        SystemCredentialUserType ConvertCurrentUserResponseToSysCredsType(string webResponse);

        IEnumerable<int> ConvertUserPermissionResponse(string webResponse);

        string ConvertNicResponseToIpAddress(string webResponse);

        List<SwitchDeviceSerialNumber> ConvertSwitchInfosResponseToSwitchDeviceSerialNumber(string webResponse);

        List<Enclosure> ConvertEnclosuresResponseToEnclosures(string webResponse);

        bool ConvertAgentResponseToSupportedIdracVersion(string webResponse);
    }
}
