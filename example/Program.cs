/*
 * Example run of the local framework: it registers and creates a Motor component and binds it by
 * name. It then pushes and pulls an int through a port connection, hands the Motor's greeting
 * service to a consumer, and applies two configuration sets from configuration.xml. Every port
 * service here is built by the PortService helper from the shared protocol manager, so all
 * connections go through the managers it creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OpenRTM.Core;

public interface IGreeter
{
    string Greet(string name);
}

public class Motor : IRTObject, IGreeter
{
    [RangeValidator(0, 10)]
    public int Gain = 1;

    [SelectionValidator("fast", "slow")]
    public string Mode = "slow";

    public string InstanceName { get; set; }

    public string Greet(string name)
    {
        return InstanceName + " greets " + name;
    }
}

public static class Program
{
    private static readonly LocalProtocolManager _pm = new LocalProtocolManager(null);

    public static void Main()
    {
        var manager = new Manager(_pm);
        _pm.Activate();
        // The factory ignores the Manager it gets and the delete action does nothing; the type
        // name Motor is what the following CreateComponent looks up.
        _pm.RegisterComponent(new ComponentProfile { TypeName = "Motor" }, m => new Motor(), rtc => { });
        var motor = (Motor)_pm.CreateManagerService(manager).CreateComponent("Motor", "motor0");
        _pm.GetNamingService().Bind(motor.InstanceName, motor);
        Console.WriteLine("created " + _pm.GetNamingService().Resolve("motor0").GetType().Name + " motor0");

        var outport = new OutPort<int>();
        var inport = new InPort<int>();
        var connector = new IOConnector(PortService<IInPortRequester>(inport), PortService<IOutPortNotifier>(outport));
        connector.Connect();
        outport.Write(1);
        Console.WriteLine("push: wrote 1, read " + inport.Read());
        connector.Disconnect();
        // The dataflow type is switched while disconnected, so the following Connect sets up a
        // pull connection instead of a push one.
        connector.SetDataflowType("pull");
        connector.Connect();
        outport.Write(2);
        Console.WriteLine("pull: wrote 2, read " + inport.Read());
        connector.Disconnect();

        var consumer = new Consumer<IGreeter>();
        new ServiceConnector(PortService(new Provider<IGreeter>(motor)), PortService(consumer)).Connect();
        // Motor.Greet prefixes its instance name, so this prints service: motor0 greets consumer.
        Console.WriteLine("service: " + consumer.Service.Greet("consumer"));

        var configManager = new ConfigurationManager(motor);
        using (TextReader reader = File.OpenText(Path.Combine(AppContext.BaseDirectory, "configuration.xml")))
        {
            configManager.Load(reader);
        }
        IConfiguration configuration = _pm.CreateConfiguration(configManager, motor.InstanceName);
        foreach (string id in new[] { "default", "overdrive" })
        {
            // Motor's validators refuse a Gain outside 0 to 10 and a Mode other than fast or slow;
            // a refused set leaves both fields unchanged.
            bool applied = configuration.ActivateConfigurationSet(id);
            Console.WriteLine("configuration " + id + ": " + (applied ? "applied" : "refused")
                + ", Gain=" + motor.Gain + ", Mode=" + motor.Mode);
        }
        _pm.Deactivate();
    }

    private static IPortService PortService<T>(T port) where T : class
    {
        IPortConnectionManager<T> manager = _pm.CreatePortManager<T>("contract", "port", typeof(int),
            TypeKind.DynamicContract, "motor0");
        manager.Port = port;
        return _pm.CreatePortService("port", new List<IConnectionManager> { manager },
            new Dictionary<string, object>(), "motor0");
    }
}
