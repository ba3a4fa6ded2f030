/*
 * Offers connection templates to the rest of the application by forwarding every member to the
 * static TemplateManager, which owns the local, shared and combined template lists. The service
 * has no fields, and its name is a plain literal. Templates can be added to or removed from the
 * local or shared list and looked up by id or name. They are turned into new Connection objects
 * either from a stored template or from a default for a type, named by a type id, an optional
 * sub-template id or a connection-type value.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
	public class TemplateService : ITemplateService, IService
	{
		public TemplateService()
		{
		}

		/// <summary>
		/// Each read asks TemplateManager again; nothing is stored in this service.
		/// </summary>
		public SortableBindingList<Connection> LocalTemplates
		{
			get { return TemplateManager.LocalTemplates; }
		}

		public string ServiceName
		{
			get { return "TemplateService"; }
		}

		public SortableBindingList<Connection> SharedTemplates
		{
			get { return TemplateManager.SharedTemplates; }
		}

		public SortableBindingList<Connection> Templates
		{
			get { return TemplateManager.Templates; }
		}

		public void AddLocalTemplate(Connection connection)
		{
			TemplateManager.AddLocalTemplate(connection);
		}

		/// <summary>
		/// addConnection defaults to true and is passed on as given.
		/// </summary>
		public void AddSharedTemplate(Connection connection, bool addConnection = true)
		{
			TemplateManager.AddSharedTemplate(connection, addConnection);
		}

		/// <summary>
		/// By default every part is copied except VPN settings and the custom image, which callers
		/// must request with applyVPN and applyCustomImage. The flags reach the manager in the same
		/// order.
		/// </summary>
		public void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost = true, bool applyUsername = true, bool applyDomain = true, bool applyPassword = true, bool applyDescription = true, bool applyGroup = true, bool applyVPN = false, bool applyInformation = true, bool applyCustomImage = false)
		{
			TemplateManager.ApplySpecificSettingsToTemplate(destination, source, applyHost, applyUsername, applyDomain, applyPassword, applyDescription, applyGroup, applyVPN, applyInformation, applyCustomImage);
		}

		/// <summary>
		/// allowNull and reset go to the manager unchanged; reset defaults to false.
		/// </summary>
		public Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, bool allowNull, string currentGroup, bool reset = false)
		{
			return TemplateManager.CreateDefaultTypeTemplate(defaultTemplateTypeId, allowNull, currentGroup, reset);
		}

		public Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId, bool allowNull, string currentGroup, bool reset = false)
		{
			return TemplateManager.CreateDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId, allowNull, currentGroup, reset);
		}

		/// <summary>
		/// This overload and the four after it differ only in the connection-type enum they take,
		/// so C# picks one from the static type of the first argument.
		/// </summary>
		public Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
		{
			return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
		}

		public Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
		{
			return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
		}

		public Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
		{
			return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
		}

		public Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
		{
			return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
		}

		public Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
		{
			return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
		}

		/// <summary>
		/// Always passes true as the second argument; callers of this service cannot choose another
		/// value.
		/// </summary>
		public Connection CreateFromTemplate(string id)
		{
			return TemplateManager.CreateFromTemplate(id, true);
		}

		/// <summary>
		/// allowNull defaults to false, the same as for CreateMyPersonalPrivateKey.
		/// </summary>
		public Connection CreateMyPersonalCredentials(bool allowNull = false)
		{
			return TemplateManager.CreateMyPersonalCredentials(allowNull);
		}

		public Connection CreateMyPersonalPrivateKey(bool allowNull = false)
		{
			return TemplateManager.CreateMyPersonalPrivateKey(allowNull);
		}

		/// <summary>
		/// subTemplateId is optional; when it is omitted, null is passed on, as in
		/// HasDefaultTypeTemplate.
		/// </summary>
		public bool EditDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
		{
			return TemplateManager.EditDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId);
		}

		public Connection FindTemplate(string id)
		{
			return TemplateManager.FindTemplate(id);
		}

		public Connection FindTemplateByName(string name)
		{
			return TemplateManager.FindTemplateByName(name);
		}

		public string GetTemplateName(Connection connection)
		{
			return TemplateManager.GetTemplateName(connection);
		}

		public bool HasDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
		{
			return TemplateManager.HasDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId);
		}

		public void RemoveLocalTemplate(Connection connection)
		{
			TemplateManager.RemoveLocalTemplate(connection);
		}

		public void RemoveSharedTemplate(Connection connection)
		{
			TemplateManager.RemoveSharedTemplate(connection);
		}

		public void ResetDefaultTypeTemplate(string defaultTemplateTypeId)
		{
			TemplateManager.ResetDefaultTypeTemplate(defaultTemplateTypeId);
		}

		public CredentialMyPersonalCredentialResolver ResolveMyDefaultCredentials()
		{
			return TemplateManager.ResolveMyDefaultCredentials();
		}

		/// <summary>
		/// Both arguments are optional: keepId defaults to false and templates to null, and both
		/// reach the manager as given.
		/// </summary>
		public Connection SelectTemplate(bool keepId = false, Connection[] templates = null)
		{
			return TemplateManager.SelectTemplate(keepId, templates);
		}

		/// <summary>
		/// resetID has no default here and is passed on unchanged.
		/// </summary>
		public void SetTemplateSourceID(Connection connection, bool resetID)
		{
			TemplateManager.SetTemplateSourceID(connection, resetID);
		}
	}
}
