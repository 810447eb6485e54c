/*
 * Connects a service provider port to a consumer port. Both ports go into a connector profile, and
 * the provider is asked to connect with it. Connect keeps the connector ID written into the
 * profile for Disconnect, and IsConnected reflects the last successful result. No default
 * properties are set.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
    /// <summary>
    /// サービスポート同士を接続するコネクタ
    /// </summary>
    [Obsolete("PortConnectorを利用してください。")]
    public class ServiceConnector : IConnector
    {
        private ConnectorProfile _profile;
        private readonly IPortService _provider;
        private IPortService _consumer;
        private string _id;

        public ServiceConnector(IPortService provider, IPortService consumer)
        {
            _provider = provider;
            _consumer = consumer;
            _profile = new ConnectorProfile();
            _profile.Ports = new List<IPortService>();
            _profile.Ports.Add(provider);
            _profile.Ports.Add(consumer);
            IsConnected = false;
        }

        public ReturnCode_t Connect()
        {
            // The profile is passed by ref so the provider can write the connector ID back. It is
            // read even when connecting fails.
            ReturnCode_t ret = _provider.Connect(ref _profile);
            _id = _profile.ConnectorId;
            if (ret == ReturnCode_t.RTC_OK)
            {
                IsConnected = true;
            }
            return ret;
        }

        public ReturnCode_t Disconnect()
        {
            // Uses the ID from the most recent Connect; before any Connect the ID is null.
            ReturnCode_t ret = _provider.Disconnect(_id);
            if (ret == ReturnCode_t.RTC_OK)
            {
                IsConnected = false;
            }
            return ret;
        }

        public bool IsConnected { get; private set; }
    }
}
