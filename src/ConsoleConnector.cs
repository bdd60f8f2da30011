using System;
using System.Net;
using Torritix.Services.Ph.Ome.Persistence;
using Torritix.Services.PHome.Log;
using Torritix.Services.PHome.SharedLibrary;
using Torritix.Services.PHome.Setting;
using System.IO;
using System.Reflection;
using System.Security;

namespace Torritix.Services.Ph.Ome.ConnectorManager
{
    /// <summary>
    /// Varies factory that returns appropriate connector instance 
    /// </summary>
    public class ConnectorFactory
    {
        #region Constants

        /// <summary>
        /// Name of the plugin assembly. It is loaded from the folder of the executing assembly, so
        /// both must be deployed side by side.
        /// </summary>
        private const string m_AssemblyName = "Torritix.Services.PHome.Connectors.dll";

        #endregion

        #region Private members

        /// <summary>
        /// Reference for the logger class
        /// </summary>
        private static Logger logger = Logger.GetInstance();

        /// <summary>
        /// Private Object for locking
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Reference for the connector instance
        /// </summary>
        private static IConnector connectorInstance = null;

        #endregion

        /// <summary>
        /// static method used to get the reference for various connector instance
        /// this method internally creates the instance for the connectors and
        /// returns the reference for various connectors.
        /// </summary>
        /// <param name="connector">Type of connector which is required</param>
        /// <returns>Reference for the connector object</returns>
        public IConnector GetConnectorInstance(ConnectorType connector)
        {
            // The connector is cached in a static field shared by every factory instance. The
            // assembly is loaded and scanned only while that field is unset.
            if (connectorInstance == null)
            {
                logger.LogEvent(GetType().Name, LogLevel.Info,
                    "ConnectorInstance is Null. Creating the instance of it.");
                // Thread Safe
                lock (syncRoot)
                {
                    // Checked again under the lock, as a thread that held it may have just created the instance.
                    if (connectorInstance == null)
                    // Any failure while loading, scanning or instantiating is logged and swallowed
                    // here, which leaves the cached connector as it was.
                    try
                    {
                        // load the dll, enumerate the type and instantiate the object using activator.create method
                        string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_AssemblyName);
                        // LoadFrom is given the full path built above, so the plugin is found by
                        // its location rather than by normal assembly probing.
                        Assembly _connectorsAssembly = Assembly.LoadFrom(path);
                        Type[] _connectorTypes = _connectorsAssembly.GetTypes();

                        // Only types whose direct base type is ConnectorFactory are considered, so
                        // a type that derives from it indirectly is skipped. Each candidate must
                        // declare a field named Provider that holds a constant value.
                        foreach (Type _conType in _connectorTypes)
                        {
                            // checks whether this type derieves from "ConnectorFactory" base type
                            if (_conType.BaseType == typeof(ConnectorFactory))
                            {
                                // creating the instance for the derieved class
                                // this logic is used to avoid the switch case logic for the connector type.
                                var providerName = _conType.GetField("Provider").GetRawConstantValue().ToString();
                                // Provider is compared to the enum member's name, for example
                                // "OME" for ConnectorType.OME. The comparison is case-sensitive.
                                // If several types match, the last one enumerated wins.
                                if (providerName == connector.ToString())
                                {
                                    // creates the instance for the matching connector
                                    connectorInstance = (IConnector)System.Activator.CreateInstance(_conType, true);
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Only the exception message is logged, not the stack trace.
                        logger.LogEvent(GetType().Name, LogLevel.Error, e.Message);
                    }
                }
            }
            if (connectorInstance == null)
            {
                throw new InvalidOperationException("No " + connector + " connector could be loaded from " + m_AssemblyName);
            }
            // The endpoint and credentials are reassigned on every call, not just at creation, so
            // current settings reach the cached connector without recreating it.
            connectorInstance.WebRequestEndPoint = Settings.GetInstance().GetOmeRestServiceEndPoint();
            connectorInstance.WebRequestCredentials = new NetworkCredential(ApplicationSettings.UserName, ApplicationSettings.Password);

            return connectorInstance;
        }
    }

    /// <summary>
    /// Class for the Console Level Connector Types.
    /// </summary>
    /// <remarks>
    /// APIs extend beyond data inquiry and manipulation by including additional functionality such as 
    /// exporting inventory or configuration, operating system deployment, and remediation by 
    /// leveraging preexisting system tools such as the following:
    /// Life Cycle Controller Remote Services
    /// RACADM
    /// WSMAN CLI 
    /// </remarks>
    public static class ConsoleConnector
    {
        /// <summary>
        /// Varies type of Factories
        /// </summary>
        private static ConnectorFactory factory = null;

        /// <summary>
        /// Reference for the logger class
        /// </summary>
        private static Logger logger = Logger.GetInstance();

        /// <summary>
        /// Gets the instance of the OmeConnector type.
        /// Check for whether the connector is null, if no connector then it is created 
        /// and returns the connector type
        /// </summary>
        public static IConnector Connector
        {
            get
            {
                if (factory == null)
                {
                    logger.LogEvent(typeof(IConnector).Name,LogLevel.Info, "ConnectorFactory is Null. Creating the instance of it.");
                    factory = new ConnectorFactory();
                }

                // Every read of Connector goes through the factory, so each caller gets the shared
                // instance with the endpoint and credentials freshly applied.
                return factory.GetConnectorInstance(ConsoleConnectorType);
            }
        }

        /// <summary>
        /// Gets the type of connector used by the console
        /// </summary>
        public static ConnectorType ConsoleConnectorType
        {
            get
            {
                // The console type is fixed here, so only the plugin whose Provider is "OME" is
                // ever requested.
                return ConnectorType.OME;
            }
        }
    }

    /// <summary>
    /// Specifies the types of connectors that are supported by the console
    /// </summary>
    public enum ConnectorType
    {
        OME,
        SCOM,
    }
}
