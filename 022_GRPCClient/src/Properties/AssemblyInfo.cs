// The program's log settings: GRPCClientLog4net.config beside it, which GRPCClientLogger also reads.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "GRPCClientLog4net.config", Watch = true)]
