/*
 * Contract of the protocol manager that Manager, ManagerService, the example and the tests use to
 * register and create components, build port managers and port services, create configurations and
 * reach the naming service.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
    public interface IProtocolManager
    {
        string Name { get; }
        void Activate();
        void Deactivate();
        bool IsActive { get; }
        string ObjectToString(Object obj);
        /// <summary>
        /// Manager's constructor calls this with itself.
        /// </summary>
        void Initialize(Manager manager);
        void RegisterComponent(ComponentProfile prof, CreateRtcFunc createFunc, DeleteRtcFunc deleteFunc);
        IRTObject CreateComponent(Manager manager, string typeName, string instanceName);
        void RegisterExecutionContext(string ecName, CreateECFunc createFunc, DeleteECFunc deleteFunc);
        IExecutionContext CreateExecutionContext(string ecName, string ownerName);
        IPortService CreatePortService(string name, List<IConnectionManager> conMgrs,
            Dictionary<string, object> properties, string ownerName);
        IConfiguration CreateConfiguration(ConfigurationManager configManager, string ownerName);
        IOrganization CreateOrganization(IOrganization organization, string ownerName);
        INamingServiceClient GetNamingService();
        IManagerService CreateManagerService(Manager manager);
        /// <summary>
        /// Callers set the returned manager's Port before wrapping it in a port service with
        /// CreatePortService.
        /// </summary>
        IPortConnectionManager<T> CreatePortManager<T>(string contractName, string instanceName,
            Type type, TypeKind typeKind, string ownerName) where T : class;
        TDestination Cast<TSource, TDestination>(TSource source) where TDestination : class;
    }
}
