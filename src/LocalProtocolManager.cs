/*
 * Implements a protocol manager for components that run inside one local process. Registering and
 * creating components and execution contexts is handed to a private ModuleContainer. Port
 * services, configurations and manager services are built directly as local objects. Activate and
 * Deactivate toggle an active flag and must alternate. Activate also creates the local naming
 * service client, so GetNamingService returns null before the first activation. CreatePortManager
 * picks a local connection manager by the interface type it is asked for.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
	/// <summary>
	/// LocalProtocol プロトコルマネージャクラス
	/// 本クラスはLocalマネージャで動作するための最小限の動作を実装した
	/// プロトコルマネージャです
	/// </summary>
    [ProtocolManager("Local")]
	public class LocalProtocolManager : IProtocolManager
	{
		#region Fields
        private INamingServiceClient _namingServiceClient;
        private readonly ILogger _logger = LoggerFactory.GetSystemLogger();
		/// <summary>
		/// Holds the caller's dictionary reference itself, so later changes made by the caller show
		/// up here.
		/// </summary>
		protected IDictionary<string, string> _arguments;
		protected bool _isActive;
		private readonly ModuleContainer _container = new ModuleContainer();
		#endregion

		#region Constructor, Destructor
		public LocalProtocolManager(IDictionary<string, string> args)
		{
			_isActive = false;
			_arguments = args;
		}
		#endregion

		#region Methods
		public virtual string Name
		{
			get
			{
				return "Local";
			}
		}
        public ModuleContainer Container
        {
            get
            {
                return _container;
            }
        }
		public virtual void Activate()
		{
			// Calling Activate twice without a Deactivate in between throws. This keeps the naming
			// client from being replaced while active.
			if (_isActive)
				throw new InvalidOperationException();

			_isActive = true;
			// create naming service client here
            _namingServiceClient = new LocalNamingServiceClient();
		}

		public virtual void Deactivate()
		{
			// Throws when not active. Otherwise it only clears the flag and keeps the naming
			// client.
			if (!_isActive)
                throw new InvalidOperationException();
			_isActive = false;
		}

		public virtual bool IsActive
		{
			get
			{
				return _isActive;
			}
		}

        public virtual string ObjectToString(Object obj)
		{
			// The result is the hash code as text, so two objects with the same hash code give the
			// same string; a hash code of 42 yields "42".
			return obj.GetHashCode().ToString();
		}

        public virtual void Initialize(Manager manager)
        { }

		public virtual void RegisterComponent(ComponentProfile prof, 
                            CreateRtcFunc createFunc, DeleteRtcFunc deleteFunc)
		{
            _container.RegisterComponent(prof, createFunc, deleteFunc);
		}
		public virtual IRTObject CreateComponent(Manager manager, 
                                string typeName, string instanceName)
		{
			return _container.CreateComponent(manager, typeName, instanceName);
		}

		public virtual void RegisterExecutionContext(string ecName, 
                                CreateECFunc createFunc, DeleteECFunc deleteFunc)
		{
			_container.RegisterExecutionContext(ecName, createFunc, deleteFunc);
		}
        public virtual IExecutionContext CreateExecutionContext(string ecName, string ownerName)
		{

			// The context is created from its registered name alone; ownerName is not passed on.
			return _container.CreateExecutionContext(ecName);
		}


		public virtual IPortService CreatePortService(string name,
            List<IConnectionManager> conMgrs, Dictionary<string, object> properties, string ownerName)
		{
			// The manager passes itself into each port service it creates.
			return new PortService(name, this, conMgrs, properties);
		}

		public virtual IConfiguration CreateConfiguration(
            ConfigurationManager configManager, string ownerName)
		{
			return new Configuration(configManager);
		}

        public virtual IOrganization CreateOrganization(
            IOrganization organization, string ownerName)
        {
            // Returns the given organization unchanged.
            return organization;
        }

		public virtual INamingServiceClient GetNamingService()
		{
			return _namingServiceClient;
		}

        public virtual IManagerService CreateManagerService(Manager manager)
        {
            return new ManagerService(manager);
        }

        public virtual IPortConnectionManager<T> CreatePortManager<T>(
            string contractName, string instanceName, Type type, TypeKind typeKind,
            string ownerName) where T: class
        {

            // The FullName of type is only passed on as the type name; T decides which manager is
            // built.
            string typeName = type.FullName;

            Type inportType = typeof(IInPortRequester);
            Type outportType = typeof(IOutPortNotifier);
            Type consumerType = typeof(Consumer<>);
            Type providerType = typeof(Provider<>);

            // The two port interfaces need an exact type match. The cast through object lets a
            // concrete manager be returned as IPortConnectionManager<T> when T is only known at
            // run time.
            if (typeof(T) == inportType)
            {
                return (IPortConnectionManager<T>)(object)(new LocalInPortManager(instanceName,
                    typeName));
            }

            if (typeof(T) == outportType)
            {
                return (IPortConnectionManager<T>)(object)(new LocalOutPortManager(instanceName,
                    typeName));
            }

            // Any closed Consumer<X> or Provider<X> matches by its open generic definition; T =
            // Consumer<IFoo> selects LocalConsumerManager<Consumer<IFoo>>.
            if (typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition()==consumerType)
            {
                return (new LocalConsumerManager<T>(instanceName, typeName));
            }

            if (typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition() == providerType)
            {
                return (new LocalProviderManager<T>(instanceName, typeName));
            }
            // Any other T, including non-generic types and other generics, ends in a plain
            // Exception.
            throw new Exception();
		}

		public virtual TDestination Cast<TSource, TDestination>(TSource source) where TDestination : class
		{
			// Uses an 'as' cast, so a source that cannot be converted to TDestination yields null
			// instead of throwing.
			return source as TDestination;
		}
		#endregion


	}
}
