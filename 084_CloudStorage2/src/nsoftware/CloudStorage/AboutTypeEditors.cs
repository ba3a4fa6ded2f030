namespace nsoftware.CloudStorage
{
	/// <summary>Shows the About dialog from the AmazonGlacier About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutAmazonGlacierTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the AzureFile About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutAzureFileTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the BackblazeB2 About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutBackblazeB2TypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the Box About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutBoxTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the CloudFiles About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutCloudFilesTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the DigitalOcean About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutDigitalOceanTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the Dropbox About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutDropboxTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the GoogleDrive About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutGoogleDriveTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the GoogleStorage About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutGoogleStorageTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the HadoopDFS About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutHadoopDFSTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the IBMStorage About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutIBMStorageTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the OneDrive About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutOneDriveTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the S3 About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutS3TypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the ShareFile About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutShareFileTypeEditor : AboutWasabiTypeEditor
	{
	}

	/// <summary>Shows the About dialog from the SharePoint About property; the same editor as AboutWasabiTypeEditor.</summary>
	public class AboutSharePointTypeEditor : AboutWasabiTypeEditor
	{
	}
}
