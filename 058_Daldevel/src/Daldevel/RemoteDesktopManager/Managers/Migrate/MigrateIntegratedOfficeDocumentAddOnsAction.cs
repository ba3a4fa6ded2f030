/*
 * Converts an add-on entry of subtype MicrosoftOffice into a document entry, copying the file name
 * and data mode from its office add-on XML. Anything else is left unchanged and returns false.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers.Migrate
{
    public class MigrateIntegratedOfficeDocumentAddOnsAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            // The subtype is matched case-insensitively by upper-casing both sides.
            if ((connection.ConnectionType != ConnectionType.AddOn || connection.ConnectionSubType.ToUpper() != "MicrosoftOffice".ToUpper()))
                return false;

            connection.ConnectionType = ConnectionType.Document;
            connection.ConnectionSubType = string.Empty;
            // The add-on XML is read before Properties is cleared below; reversing these steps
            // would lose the file name.
            var ofc = OfficeConfiguration.FromXml(connection.AddOn.Properties);

            connection.Document.DocumentType = DocumentTypeManager.GetDocumentTypeFromExtension(ofc.Filename);
            connection.Document.Filename = ofc.Filename;
            connection.Document.DocumentDataMode = ofc.DocumentDataMode;
            connection.AddOn.Properties = string.Empty;

            return true;
        }
    }
}
