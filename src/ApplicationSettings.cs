namespace Torritix.Services.Ph.Ome.Persistence
{
    /// <summary>
    /// Credentials of the console's REST service, set by the caller
    /// </summary>
    public static class ApplicationSettings
    {
        public static string UserName { get; set; }

        public static string Password { get; set; }
    }
}
