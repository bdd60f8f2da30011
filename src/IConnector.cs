/*
 * Defines the operations a console connector offers: inventory, alerts, assets, device and user
 * lookups. ConnectorFactory loads one implementation by reflection, keeps it in a static field and
 * returns it.
 */
using System.Collections.Generic;
using System.Net;
using System.Security;
using Torritix.Services.PHome.SharedLibrary;

namespace Torritix.Services.Ph.Ome.ConnectorManager
{
    /// <summary>
    /// Varies connector interface that has the definition of a specific connector type
    /// like unsolicited connector and solicited connector
    /// </summary>
    public interface IConnector
    {
        string GetInventory(InventoryType inventoryType);

        int? GetLastEventId();

        IEnumerable<int> GetUserPermissionsBySid(string securityIdentifier);

        /// <summary>
        /// startAfterEventId defaults to null and has the same int? type that GetLastEventId
        /// returns, so that result can be passed straight in.
        /// </summary>
        List<PhoneHomeAlertsResult> GetPhoneHomeAlerts(int? startAfterEventId = null);

        List<PhoneHomeAssetsResult> GetPhoneHomeAssets();

        string GetAgentIdForDevice(string deviceId);

        List<int> GetAllAgentIdForDevice(string deviceId);

        SystemCredentialUserType GetSystemCredentialUserType(string sysUserName, SecureString sysPassword);

        string GetIpAddressForDevice(string deviceId);

        List<SwitchDeviceSerialNumber> GetSwitchDeviceSerialNumber(string deviceId);

        List<Enclosure> GetEnclosures(string deviceId);

        /// <summary>
        /// Set-only. ConnectorFactory.GetConnectorInstance assigns this and WebRequestCredentials
        /// on every call, so values set elsewhere are replaced on the next retrieval.
        /// </summary>
        string WebRequestEndPoint { set; }

        NetworkCredential WebRequestCredentials { set; }

        string GetPingableIPforEQL(string deviceId);

        bool IsIdracVersionSupported(string deviceId);
    }
}
