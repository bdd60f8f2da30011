// Stand-in for the console's REST service (the real one commands other machines): serves a data
// file's entries on a background thread to the accounts it lists, by Basic authentication.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class OmeServer
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data.json"), "http://127.0.0.1:2607/api/").Wait();
    }

    public static Task Start(string dataFile, string prefix)
    {
        JsonElement data = JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement;
        var listener = new HttpListener { AuthenticationSchemes = AuthenticationSchemes.Basic | AuthenticationSchemes.Anonymous };
        listener.Prefixes.Add(prefix);
        listener.Start();
        string root = new Uri(prefix).AbsolutePath;
        return Task.Run(() => { while (true) Serve(listener.GetContext(), data, root); });
    }

    private static void Serve(HttpListenerContext context, JsonElement data, string root)
    {
        var user = context.User?.Identity as HttpListenerBasicIdentity;
        JsonElement account = data.GetProperty("Accounts").EnumerateArray().FirstOrDefault(a =>
            a.GetProperty("Name").GetString() == user?.Name && a.GetProperty("Password").GetString() == user?.Password);
        string resource = context.Request.Url.AbsolutePath.Substring(root.Length), body = "";
        if (account.ValueKind == JsonValueKind.Undefined)
        {
            context.Response.StatusCode = 401;
            context.Response.AddHeader("WWW-Authenticate", "Basic");
        }
        else if (resource == "CurrentUser")
            body = JsonSerializer.Serialize(new { user.Name, Role = account.GetProperty("Role").GetString() });
        else if (data.TryGetProperty(resource, out JsonElement entry))
            body = entry.GetRawText();
        else
            context.Response.StatusCode = 404;
        context.Response.Close(Encoding.UTF8.GetBytes(body), false);
    }
}
