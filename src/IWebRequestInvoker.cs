namespace Torritix.Services.Ph.Ome.ConnectorManager
{
    using System.Net;

    /// <summary>
    /// Defining the Request Invoker Interface, which can be implemented for various invokers 
    /// like WCF Rest Service Invoker, Direct Http Rest Invoker or any other customer 
    /// invokers.
    /// </summary>
    public interface IWebRequestInvoker
    {
        /// <summary>
        /// byPassUnauthorisedError defaults to false, so a caller must opt in explicitly to change
        /// how an unauthorised response is handled.
        /// </summary>
        string MakeWebRequest(string webRequestEndPoint, string webRequestResource,
                              NetworkCredential systemCredential, bool byPassUnauthorisedError = false);
    }
}
