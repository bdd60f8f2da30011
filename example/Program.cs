// The start: Example USER-NAME PASSWORD JOB [ARGUMENT...] runs one job of ConsoleConnector.Connector
// with those credentials in ApplicationSettings and prints its result as JSON.
using System;
using System.Linq;
using System.Net;
using System.Security;
using System.Text.Json;
using System.Text.Json.Serialization;
using Torritix.Services.Ph.Ome.ConnectorManager;
using Torritix.Services.Ph.Ome.Persistence;

ApplicationSettings.UserName = args[0];
ApplicationSettings.Password = args[1];
var job = typeof(IConnector).GetMethod(args[2]);
object[] values = job.GetParameters().Select(p => p.Position + 3 >= args.Length ? p.DefaultValue
    : p.ParameterType == typeof(SecureString) ? new NetworkCredential("", args[p.Position + 3]).SecurePassword
    : p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[p.Position + 3])
    : Convert.ChangeType(args[p.Position + 3], Nullable.GetUnderlyingType(p.ParameterType) ?? p.ParameterType)).ToArray();
object result = job.Invoke(ConsoleConnector.Connector, values);
Console.WriteLine(result as string ?? JsonSerializer.Serialize(result, new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } }));
