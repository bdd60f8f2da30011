using System.Linq;
using System.Net;
using System.Net.Http;
using Torritix.Services.Ph.Ome.ConnectorManager;
using Torritix.Services.Ph.Ome.Persistence;
using Torritix.Services.PHome.SharedLibrary;
using Xunit;

public class ConnectorTests
{
    static ConnectorTests()
    {
        // The returned task is not awaited. The listener has already started when Start returns,
        // so requests made straight after are served.
        OmeServer.Start(System.AppContext.BaseDirectory + "data.json", "http://127.0.0.1:2607/api/");
    }

    public ConnectorTests()
    {
        ApplicationSettings.UserName = "admin";
        ApplicationSettings.Password = "admin-pw";
    }

    private IConnector Connector => ConsoleConnector.Connector;

    [Fact]
    public void AssetsAndAlerts()
    {
        Assert.Equal(new[] { "ABC1234", "DEF5678" }, Connector.GetPhoneHomeAssets().Select(a => a.ServiceTag));
        Assert.Equal(new[] { 10, 11 }, Connector.GetPhoneHomeAlerts().Select(a => a.EventId));
        // Passing 10 excludes event 10 itself, because the filter keeps only ids strictly greater
        // than it.
        Assert.Equal(new[] { 11 }, Connector.GetPhoneHomeAlerts(10).Select(a => a.EventId));
        Assert.Equal(11, Connector.GetLastEventId());
    }

    [Fact]
    public void InventoryAndPermissions()
    {
        Assert.Equal("{ \"MemoryGB\": 64 }", Connector.GetInventory(InventoryType.Hardware));
        Assert.Equal(new[] { 1, 4, 7 }, Connector.GetUserPermissionsBySid("S-1-5-21-1001"));
    }

    [Fact]
    public void Agents()
    {
        Assert.Equal("3", Connector.GetAgentIdForDevice("1"));
        Assert.Equal(new[] { 3, 4 }, Connector.GetAllAgentIdForDevice("1"));
        Assert.True(Connector.IsIdracVersionSupported("1"));
        Assert.False(Connector.IsIdracVersionSupported("2"));
    }

    [Fact]
    public void SystemCredentials()
    {
        Assert.Equal(SystemCredentialUserType.User,
            Connector.GetSystemCredentialUserType("operator", new NetworkCredential("", "operator-pw").SecurePassword));
        // A wrong password makes the server answer 401, which the invoker turns into null and the
        // processor into Invalid, instead of throwing.
        Assert.Equal(SystemCredentialUserType.Invalid,
            Connector.GetSystemCredentialUserType("operator", new NetworkCredential("", "admin-pw").SecurePassword));
    }

    [Fact]
    public void Addresses()
    {
        Assert.Equal("192.0.2.11", Connector.GetIpAddressForDevice("1"));
        Assert.Equal("192.0.2.20", Connector.GetPingableIPforEQL("2"));
    }

    [Fact]
    public void SwitchesAndEnclosures()
    {
        Assert.Equal(new[] { "SW01", "SW02" }, Connector.GetSwitchDeviceSerialNumber("3").Select(s => s.SerialNumber));
        Assert.Equal(new[] { "MD1400", "MD1420" }, Connector.GetEnclosures("1").Select(e => e.Name));
    }

    [Fact]
    public void WrongApplicationSettingsCredentialsFail()
    {
        ApplicationSettings.Password = "wrong";
        // Ordinary queries do not tolerate 401, so EnsureSuccessStatusCode throws here.
        Assert.Throws<HttpRequestException>(() => Connector.GetPhoneHomeAssets());
    }
}
