/*
 * Describes one connection: its ID, the port services taking part, and properties such as
 * dataport.dataflow_type that the connection managers read.
 */
using System.Collections.Generic;

namespace OpenRTM.Core
{
    public class ConnectorProfile
    {
        public string ConnectorId { get; set; }

        public List<IPortService> Ports { get; set; }

        public Dictionary<string, object> Properties { get; set; }
    }
}
