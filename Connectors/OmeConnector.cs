/*
 * Implements IConnector against the console's REST service. Each query builds a resource path,
 * fetches the JSON text through the invoker and hands it to OmeWebRequestProcessor for conversion.
 * The endpoint and credentials are write-only properties and must be set before any query, because
 * Request passes them unchanged to every call. GetSystemCredentialUserType is the exception: it
 * sends the credential it is given and asks the invoker to turn a 401 into null, so the processor
 * can report Invalid rather than throw.
 */
using System.Collections.Generic;
using System.Net;
using System.Security;
using Torritix.Services.Ph.Ome.ConnectorManager;
using Torritix.Services.PHome.SharedLibrary;

namespace Torritix.Services.PHome.Connectors
{
    /// <summary>
    /// Connector to the OME console's REST service, found by ConnectorFactory through its Provider
    /// </summary>
    public class OmeConnector : ConnectorFactory, IConnector
    {
        public const string Provider = "OME";

        private IWebRequestInvoker invoker = new HttpRestWebRequestInvoker();

        private OmeWebRequestProcessor processor = new OmeWebRequestProcessor();

        private string endPoint;

        private NetworkCredential credentials;

        public string WebRequestEndPoint { set { endPoint = value; } }

        public NetworkCredential WebRequestCredentials { set { credentials = value; } }

        private string Request(string resource) => invoker.MakeWebRequest(endPoint, resource, credentials);

        /// <summary>
        /// The enum name becomes the path segment, so InventoryType.Hardware requests
        /// "Inventory/Hardware". The body is returned as raw text, without parsing.
        /// </summary>
        public string GetInventory(InventoryType inventoryType) => Request("Inventory/" + inventoryType);

        public int? GetLastEventId() => processor.ConvertLastAlertIdResponse(Request("Alerts/LastId"));

        public IEnumerable<int> GetUserPermissionsBySid(string securityIdentifier) =>
            processor.ConvertUserPermissionResponse(Request("Users/" + securityIdentifier + "/Permissions"));

        /// <summary>
        /// All alerts are fetched and then filtered on the client. With startAfterEventId 10,
        /// alerts 10 and 11 leave only 11, because the comparison is strictly greater; null keeps
        /// every alert.
        /// </summary>
        public List<PhoneHomeAlertsResult> GetPhoneHomeAlerts(int? startAfterEventId = null) =>
            processor.ConvertAlertsResponseToPhomeAlerts(Request("Alerts"))
                .FindAll(alert => startAfterEventId == null || alert.EventId > startAfterEventId);

        public List<PhoneHomeAssetsResult> GetPhoneHomeAssets() => processor.ConvertDeviceResponseToPhomeAssets(Request("Devices"));

        public string GetAgentIdForDevice(string deviceId) =>
            processor.ConvertAgentResponseToAgentId(Request("Devices/" + deviceId + "/Agents"));

        public List<int> GetAllAgentIdForDevice(string deviceId) =>
            processor.ConvertAgentResponseToAgentIds(Request("Devices/" + deviceId + "/Agents"));

        public SystemCredentialUserType GetSystemCredentialUserType(string sysUserName, SecureString sysPassword) =>
            processor.ConvertCurrentUserResponseToSysCredsType(invoker.MakeWebRequest(
                endPoint, "CurrentUser", new NetworkCredential(sysUserName, sysPassword), true));

        public string GetIpAddressForDevice(string deviceId) =>
            processor.ConvertNicResponseToIpAddress(Request("Devices/" + deviceId + "/NICs"));

        public List<SwitchDeviceSerialNumber> GetSwitchDeviceSerialNumber(string deviceId) =>
            processor.ConvertSwitchInfosResponseToSwitchDeviceSerialNumber(Request("Devices/" + deviceId + "/SwitchInfos"));

        public List<Enclosure> GetEnclosures(string deviceId) =>
            processor.ConvertEnclosuresResponseToEnclosures(Request("Devices/" + deviceId + "/Enclosures"));

        /// <summary>
        /// Uses the same NIC conversion as GetIpAddressForDevice but reads the device's GroupNICs
        /// resource.
        /// </summary>
        public string GetPingableIPforEQL(string deviceId) =>
            processor.ConvertNicResponseToIpAddress(Request("Devices/" + deviceId + "/GroupNICs"));

        public bool IsIdracVersionSupported(string deviceId) =>
            processor.ConvertAgentResponseToSupportedIdracVersion(Request("Devices/" + deviceId + "/Agents"));
    }
}
