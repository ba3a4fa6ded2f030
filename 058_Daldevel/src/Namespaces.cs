// Namespaces that the files of this client import and whose members are not part of this build.

namespace Daldevel.Cloud.ApiWrapper.Exceptions
{
}

namespace Daldevel.Cloud.ApiWrapper.ServiceDiscovery
{
}

namespace Daldevel.Cloud.RestApiContracts.Asset.Arguments
{
}

namespace Daldevel.Cloud.RestApiContracts.Common.Repository
{
}

namespace Daldevel.Cloud.RestApiContracts.DIRouting
{
}

namespace Daldevel.Cloud.RestApiContracts.Folder.Arguments
{
}

namespace Daldevel.Cloud.RestApiContracts.Inventory
{
}

namespace Daldevel.Cloud.RestApiContracts.Repository.Arguments
{
}

namespace Daldevel.DatabaseUpgrade
{
}

namespace Daldevel.Extensions
{
}

namespace Daldevel.RemoteDesktopManager.Business.Annotations
{
}

namespace Daldevel.RemoteDesktopManager.Business.Authentications
{
}

namespace Daldevel.RemoteDesktopManager.Business.Backend
{
}

namespace Daldevel.RemoteDesktopManager.Business.CSV
{
}

namespace Daldevel.RemoteDesktopManager.Business.Extensions
{
}

namespace Daldevel.RemoteDesktopManager.Business.Interfaces
{
}

namespace Daldevel.RemoteDesktopManager.Business.Loger
{
}

namespace Daldevel.RemoteDesktopManager.Business.Security.Cache
{
}

namespace Daldevel.RemoteDesktopManager.Business.Settings
{
}

namespace Daldevel.RemoteDesktopManager.Business.Termsrv
{
}

namespace Daldevel.RemoteDesktopManager.Business.Tools
{
}

namespace Daldevel.RemoteDesktopManager.Business.Upgrade
{
}

namespace Daldevel.RemoteDesktopManager.Caching
{
}

namespace Daldevel.RemoteDesktopManager.Common.Services
{
}

namespace Daldevel.RemoteDesktopManager.ConnectionIcon
{
}

namespace Daldevel.RemoteDesktopManager.Controllers.Interface
{
}

namespace Daldevel.RemoteDesktopManager.DataSource
{
}

namespace Daldevel.RemoteDesktopManager.Helpers
{
}

namespace Daldevel.RemoteDesktopManager.OS
{
}

namespace Daldevel.RemoteDesktopManager.SchemaUpgrade
{
}

namespace Daldevel.RemoteDesktopManager.Sdk
{
}

namespace Daldevel.RemoteDesktopManager.Security
{
}

namespace Daldevel.Resources
{
}

namespace Daldevel.Utils.DbProvider
{
}

namespace Daldevel.Utils.Mac
{
}

namespace Daldevel.Compression
{
}

namespace Daldevel.RemoteDesktopManager.Diagnostic
{
}
