/*
 * Plain data types shared by the connector and its callers. The result classes are filled by
 * deserialising the service's JSON, so their property names must match the JSON field names.
 */
namespace Torritix.Services.PHome.SharedLibrary
{
    public enum InventoryType
    {
        Hardware,
        Software,
    }

    /// <summary>
    /// Parsed by name from the service's Role field; Invalid marks a refused credential.
    /// </summary>
    public enum SystemCredentialUserType
    {
        Invalid,
        User,
        PowerUser,
        Administrator,
    }

    public class PhoneHomeAssetsResult
    {
        public int DeviceId { get; set; }

        public string DeviceName { get; set; }

        public string ServiceTag { get; set; }
    }

    public class PhoneHomeAlertsResult
    {
        public int EventId { get; set; }

        public int DeviceId { get; set; }

        public string Message { get; set; }
    }

    public class SwitchDeviceSerialNumber
    {
        public string SerialNumber { get; set; }
    }

    public class Enclosure
    {
        public string Name { get; set; }

        public string ServiceTag { get; set; }
    }
}
