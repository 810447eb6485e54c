/*
 * Unit tests for LocalProtocolManager covering activation that must alternate, a naming service
 * replaced on each activation, component and execution context factories looked up by registered
 * name, port manager selection by port type, and casting, object-to-string and organization
 * creation. xUnit builds a new test class per test, so each test starts with its own inactive
 * manager.
 */
using System;
using OpenRTM.Core;
using Xunit;

namespace OpenRTM.Core.Tests
{
    public class ProtocolManagerTests
    {
        /// <summary>
        /// Stub that implements all three interfaces so one object can serve as component,
        /// execution context or organization; Manager records which manager the factory received.
        /// </summary>
        private class Component : IRTObject, IExecutionContext, IOrganization
        {
            public Manager Manager;
            public string InstanceName { get; set; }
        }

        private readonly LocalProtocolManager _pm = new LocalProtocolManager(null);

        [Fact]
        public void ActivateAndDeactivateAlternate()
        {
            // Deactivating a manager that was never activated throws, as does activating one twice
            // in a row.
            Assert.Throws<InvalidOperationException>(() => _pm.Deactivate());
            _pm.Activate();
            Assert.True(_pm.IsActive);
            Assert.Throws<InvalidOperationException>(() => _pm.Activate());
            _pm.Deactivate();
            Assert.False(_pm.IsActive);
        }

        [Fact]
        public void EachActivateGivesANewNamingService()
        {
            _pm.Activate();
            INamingServiceClient first = _pm.GetNamingService();
            object obj = new object();
            first.Bind("comp0", obj);
            Assert.Same(obj, first.Resolve("comp0"));
            Assert.Null(first.Resolve("comp1"));
            _pm.Deactivate();
            // Deactivate keeps the current client; only the next Activate replaces it.
            Assert.Same(first, _pm.GetNamingService());
            _pm.Activate();
            Assert.NotSame(first, _pm.GetNamingService());
        }

        [Fact]
        public void RegisteredComponentIsCreatedDirectlyAndThroughManagerService()
        {
            var manager = new Manager(_pm);
            // The factory sets only Manager, so the InstanceName checks below show the protocol
            // manager assigns the name after calling it.
            _pm.RegisterComponent(new ComponentProfile { TypeName = "Motor" },
                m => new Component { Manager = m }, rtc => { });

            var direct = (Component)_pm.CreateComponent(manager, "Motor", "motor0");
            Assert.Equal("motor0", direct.InstanceName);
            Assert.Same(manager, direct.Manager);
            var viaService = (Component)_pm.CreateManagerService(manager).CreateComponent("Motor", "motor1");
            Assert.Equal("motor1", viaService.InstanceName);
            Assert.Same(manager, viaService.Manager);
            // An unregistered type name gives null rather than an exception.
            Assert.Null(_pm.CreateComponent(manager, "Camera", "camera0"));
        }

        [Fact]
        public void RegisteredExecutionContextIsCreatedByName()
        {
            var ec = new Component();
            _pm.RegisterExecutionContext("Periodic", () => ec, e => { });
            Assert.Same(ec, _pm.CreateExecutionContext("Periodic", "motor0"));
            // Unregistered execution context names also give null.
            Assert.Null(_pm.CreateExecutionContext("Extrigger", "motor0"));
        }

        [Fact]
        public void PortManagerIsChosenByPortType()
        {
            Assert.IsType<LocalInPortManager>(PortManager<IInPortRequester>());
            Assert.IsType<LocalOutPortManager>(PortManager<IOutPortNotifier>());
            Assert.IsType<LocalConsumerManager<Consumer<IComparable>>>(PortManager<Consumer<IComparable>>());
            Assert.IsType<LocalProviderManager<Provider<IComparable>>>(PortManager<Provider<IComparable>>());
            // A type that fits none of the four port kinds throws.
            Assert.ThrowsAny<Exception>(() => PortManager<string>());
        }

        [Fact]
        public void CastObjectToStringAndOrganization()
        {
            var component = new Component();
            Assert.Same(component, _pm.Cast<object, IRTObject>(component));
            // Like the as operator, Cast gives null when the object does not implement the target
            // type.
            Assert.Null(_pm.Cast<object, IRTObject>("motor"));
            // The string form is the object's hash code as decimal text.
            Assert.Equal(component.GetHashCode().ToString(), _pm.ObjectToString(component));
            Assert.Same(component, _pm.CreateOrganization(component, "motor0"));
        }

        /// <summary>
        /// Fixes every argument except T, so tests differ only in the port type.
        /// </summary>
        private IPortConnectionManager<T> PortManager<T>() where T : class
        {
            return _pm.CreatePortManager<T>("contract", "port0", typeof(int), TypeKind.DynamicContract, "owner");
        }
    }
}
