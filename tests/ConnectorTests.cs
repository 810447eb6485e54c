/*
 * Exercises data connections between an int out-port and in-port in flush, new, periodic and pull
 * modes, the refusal of unknown types, and a service connection that hands a provider's object to
 * a consumer. Ports and managers come from a fresh LocalProtocolManager per test, and deliveries
 * that do not happen inside Write are awaited by polling IsNew.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using OpenRTM.Core;
using Xunit;

namespace OpenRTM.Core.Tests
{
    public class ConnectorTests
    {
        private interface IGreeter
        {
            string Greet(string name);
        }

        private class Greeter : IGreeter
        {
            public string Greet(string name)
            {
                return "hello " + name;
            }
        }

        private readonly LocalProtocolManager _pm = new LocalProtocolManager(null);
        private readonly OutPort<int> _outport = new OutPort<int>();
        private readonly InPort<int> _inport = new InPort<int>();
        private readonly IOConnector _connector;

        public ConnectorTests()
        {
            // The in-port's service is passed first and the out-port's second; the connector stays
            // unconnected until a test calls Connect.
            _connector = new IOConnector(PortService<IInPortRequester>(_inport), PortService<IOutPortNotifier>(_outport));
        }

        [Fact]
        public void FlushDeliversEachWriteUntilDisconnected()
        {
            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Connect());
            // A second Connect while connected returns PRECONDITION_NOT_MET, as does Disconnect
            // when already disconnected.
            Assert.Equal(ReturnCode_t.PRECONDITION_NOT_MET, _connector.Connect());
            _outport.Write(1);
            Assert.Equal(1, _inport.Read());
            _outport.Write(2);
            Assert.Equal(2, _inport.Read());

            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Disconnect());
            _outport.Write(3);
            // The Read of 2 cleared IsNew, so after Disconnect the write of 3 must not set it
            // again.
            Assert.False(_inport.IsNew);
            Assert.Equal(ReturnCode_t.PRECONDITION_NOT_MET, _connector.Disconnect());
        }

        [Fact]
        public void NewDeliversWrittenValue()
        {
            _connector.SetSubscriptionType("new");
            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Connect());
            _outport.Write(5);
            // Delivery is awaited rather than assumed to happen inside Write.
            WaitFor(() => _inport.IsNew);
            Assert.Equal(5, _inport.Read());
        }

        [Fact]
        public void StoppedNewPusherReleasesItsWorker()
        {
            WeakReference pusher = CreateAndStopNewPusher();
            // Collects until the delegate's target is gone, showing that stopping the pusher
            // leaves nothing holding it.
            WaitFor(() => { GC.Collect(); GC.WaitForPendingFinalizers(); return !pusher.IsAlive; });
            Assert.False(_inport.IsNew);
        }

        /// <summary>
        /// Kept in its own method so the test method holds no strong reference to the stop
        /// delegate, only the WeakReference it returns.
        /// </summary>
        private WeakReference CreateAndStopNewPusher()
        {
            Function stop = PusherFactory.CreatePusher("id", DataPortConstants.NEW, _outport,
                new LocalInPortManager("in", "int") { Port = _inport }, new Dictionary<string, object>());
            _outport.Write(4);
            WaitFor(() => _inport.IsNew);
            _inport.Read();
            stop();
            return new WeakReference(stop.Target);
        }

        [Fact]
        public void PeriodicDeliversUntilDisconnected()
        {
            _connector.SetSubscriptionType("periodic", 20);
            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Connect());
            _outport.Write(6);
            WaitFor(() => _inport.IsNew);
            Assert.Equal(6, _inport.Read());

            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Disconnect());
            // The pause lets any tick already under way finish before Read clears IsNew, so only
            // deliveries after Disconnect could set it again.
            Thread.Sleep(100);
            _inport.Read();
            _outport.Write(7);
            Thread.Sleep(200);
            Assert.False(_inport.IsNew);
        }

        [Fact]
        public void PullReadsLatestValueUntilDisconnected()
        {
            _connector.SetDataflowType("pull");
            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Connect());
            _outport.Write(8);
            // In pull mode Write delivers nothing; the value arrives only when Read raises
            // Require.
            Assert.False(_inport.IsNew);
            Assert.Equal(8, _inport.Read());

            Assert.Equal(ReturnCode_t.RTC_OK, _connector.Disconnect());
            _outport.Write(9);
            // After Disconnect no fetch happens, so Read returns the 8 it still holds.
            Assert.Equal(8, _inport.Read());
        }

        [Fact]
        public void UnknownTypesAndMissingRateAreRefused()
        {
            _connector.SetSubscriptionType("sometimes");
            // An unknown subscription type throws out of Connect instead of returning a code, and
            // leaves the connector unconnected.
            Assert.Throws<NotSupportedException>(() => _connector.Connect());
            Assert.False(_connector.IsConnected);

            _connector.SetDataflowType("duplex");
            Assert.Equal(ReturnCode_t.BAD_PARAMETER, _connector.Connect());
            Assert.False(_connector.IsConnected);

            // A periodic pusher needs a rate in its properties; an empty dictionary is refused.
            Assert.Throws<NotSupportedException>(() => PusherFactory.CreatePusher("id", DataPortConstants.PERIODIC,
                _outport, null, new Dictionary<string, object>()));
        }

        [Fact]
        public void ServiceConnectorHandsProviderServiceToConsumer()
        {
            var greeter = new Greeter();
            var consumer = new Consumer<IGreeter>();
            var connector = new ServiceConnector(PortService(new Provider<IGreeter>(greeter)), PortService(consumer));
            // Disconnect before any Connect fails and leaves Service null.
            Assert.NotEqual(ReturnCode_t.RTC_OK, connector.Disconnect());
            Assert.False(connector.IsConnected);
            Assert.Null(consumer.Service);

            Assert.Equal(ReturnCode_t.RTC_OK, connector.Connect());
            Assert.Same(greeter, consumer.Service);
            Assert.Equal("hello robot", consumer.Service.Greet("robot"));

            Assert.Equal(ReturnCode_t.RTC_OK, connector.Disconnect());
            Assert.Null(consumer.Service);
            Assert.False(connector.IsConnected);
        }

        /// <summary>
        /// Creates the port manager for T, sets its Port, and wraps it in a port service with that
        /// single manager.
        /// </summary>
        private IPortService PortService<T>(T port) where T : class
        {
            IPortConnectionManager<T> manager = _pm.CreatePortManager<T>("contract", "port0", typeof(int),
                TypeKind.DynamicContract, "owner");
            manager.Port = port;
            return _pm.CreatePortService("port0", new List<IConnectionManager> { manager },
                new Dictionary<string, object>(), "owner");
        }

        /// <summary>
        /// Polls every 10 ms for up to 5 seconds and fails the test with the message once the
        /// deadline passes.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(5);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "not delivered in time");
                Thread.Sleep(10);
            }
        }
    }
}
