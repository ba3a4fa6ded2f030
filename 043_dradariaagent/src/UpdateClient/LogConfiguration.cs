// The service's log4net settings are in its configuration file (App.config).
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
