/*
 * Connects a data input port to an output port. The constructor builds a connector profile that
 * lists both ports and holds default dataport properties. Connect then asks the input port to
 * connect using that profile. The setters change the same profile object that Connect later hands
 * to the port. Connect keeps the connector ID that the port writes back, and Disconnect uses it.
 * Each of the two calls checks IsConnected first and returns PRECONDITION_NOT_MET when the state
 * does not fit.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
    /// <summary>
    /// データポート同士を接続するコネクタ
    /// </summary>
    [Obsolete("PortConnectorを利用してください。")]
    public class IOConnector : IConnector
    {
        private ConnectorProfile _profile;
        private readonly IPortService _inport;
        private IPortService _outport;
        private string _id;

        public IOConnector(IPortService inport, IPortService outport)
        {
            _inport = inport;
            _outport = outport;
            _profile = new ConnectorProfile();
            _profile.Ports = new List<IPortService>();
            _profile.Ports.Add(inport);
            _profile.Ports.Add(outport);
            // The defaults are the CDR interface, push dataflow, flush subscription and a push
            // rate of "1", all stored as strings.
            _profile.Properties = new Dictionary<string, object>()
            {
                { "dataport.interface_type", "corba_cdr" },
                { "dataport.dataflow_type", "push" },
                { "dataport.subscription_type", "flush" },
                { "dataport.push_rate", "1" }
            };
            IsConnected = false;
        }

        public ReturnCode_t Connect()
        {
            if (IsConnected)
            {
                return ReturnCode_t.PRECONDITION_NOT_MET;
            }
            // The profile is passed by ref, so the port can fill it in or replace it. The
            // connector ID is read from it even when the call fails.
            ReturnCode_t ret = _inport.Connect(ref _profile);
            _id = _profile.ConnectorId;
            if (ret == ReturnCode_t.RTC_OK)
            {
                IsConnected = true;
            }
            return ret;
        }

        public ReturnCode_t Disconnect()
        {
            if (!IsConnected)
            {
                return ReturnCode_t.PRECONDITION_NOT_MET;
            }
            // The connection is identified only by the ID saved by the most recent Connect.
            ReturnCode_t ret = _inport.Disconnect(_id);
            if (ret == ReturnCode_t.RTC_OK)
            {
                IsConnected = false;
            }
            return ret;
        }

        public void SetInterfaceType(string type)
        {
            _profile.Properties["dataport.interface_type"] = type;
        }

        public void SetDataflowType(string type)
        {
            _profile.Properties["dataport.dataflow_type"] = type;
        }

        public void SetSubscriptionType(string type)
        {
            _profile.Properties["dataport.subscription_type"] = type;
        }

        public void SetSubscriptionType(string type, double rate)
        {
            _profile.Properties["dataport.subscription_type"] = type;
            // The rate is stored in string form, like the default; 0.5 becomes its current-culture
            // text.
            _profile.Properties["dataport.push_rate"] = rate.ToString();
        }

        public bool IsConnected { get; private set; }
    }
}
