/*
 * Resolves icons for connections and their type descriptors on macOS, both as images or SVG names
 * and as integer indexes into shared small and large ImageLists. LoadConnectionImages rebuilds a
 * registry from scratch: Images maps an uppercased key to a position in three parallel lists
 * (small images, large images, per-entry modification function). Those lists are then copied into
 * SmallImageList and LargeImageList, so every registry value also works as an ImageList index.
 * GetAddOnImageIndex and LoadConnectionImagesAddHoc append to the same registry and lists later,
 * and the fixed index constants only hold once LoadConnectionImages has placed the built-in
 * entries first. Default images and SVG names come from per-family descriptor services with
 * hard-coded fallbacks, while favicons and shell file icons live in their own caches that
 * ClearImages leaves untouched.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.UI;
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Shared;
using Daldevel.RemoteDesktopManager.UI.Native;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System.Net;
using AppKit;
using Daldevel.RemoteDesktopManager.Generated; // only for mac
using CoreGraphics; // only for mac
using Daldevel.Svg; // only for mac
using Daldevel.Drawing;using Daldevel.Utils.Mac; //only for mac
using Daldevel.Hub.Interoperability.Common.Communication;// only for mac
#endregion


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ImageManager
    {
        /// <summary>
        /// Fixed positions of the built-in entries. LoadConnectionImages registers the group,
        /// running, not-found and group-root images in that order, each followed by its selected
        /// copy, which gives 0/1, 2/3, 4/5 and 6/7. These values only hold if all four image pairs
        /// are non-null, because AddImage skips a pair with a null image and every later entry
        /// would shift down.
        /// </summary>
        public const int GroupImageIndex = 0;
        public const int GroupRootImageIndex = 6;
        public const int NotFoundImageIndex = 4;
        public const int RunningImageIndex = 2;

        public const int SelectedGroupImageIndex = 1;
        public const int SelectedGroupRootImageIndex = 7;
        public const int SelectedNotFoundImageIndex = 5;
        public const int SelectedRunningImageIndex = 3;

        /// <summary>
        /// Prefixes separate the registry keys by descriptor family, so equal enum names from
        /// different families map to different entries. Keys for the main ConnectionType family
        /// carry no prefix, which is why fallbacks such as
        /// FindImageIndex(ConnectionType.VPN.ToString()) reach the entries registered from
        /// ConnectionTypeService.
        /// </summary>
        private const string ApplicationToolImageKeyPrefix = nameof(ConnectionType.ApplicationTool) + "_";
        private const string ContactImageKeyPrefix = nameof(ConnectionType.Contact) + "_";
        private const string CredentialResolverImageKeyPrefix = "CredentialResolver_";
        private const string DataEntryImageKeyPrefix = nameof(ConnectionType.DataEntry) + "_";
        private const string DocumentImageKeyPrefix = "Doc_";
        /// <summary>
        /// Keys of the four built-in entries; they are used only at the start of
        /// LoadConnectionImages.
        /// </summary>
        private const string GroupImageKeySuffix = "_Group";
        private const string GroupImageKeyPrefix = nameof(ConnectionType.Group) + "_";
        private const string GroupRootKeySuffix = "_GroupRoot";
        private const string NotFoundImageKeySuffix = "_NotFound";
        private const string RunningImageKeySuffix = "_Running";
        private const string SessionToolImageKeyPrefix = nameof(ConnectionType.SessionTool) + "_";
        private const string SyncImageKeyPrefix = nameof(ConnectionType.Sync) + "_";
        private const string VPNImageKeyPrefix = nameof(ConnectionType.VPN) + "_";

        /// <summary>
        /// ImageKeySeparator joins a type key to its subtype, and SelectedImageKeySuffix is
        /// appended to a key to address the selected variant of the same entry.
        /// </summary>
        private const string ImageKeySeparator = "UNREADABLE_SEPARATOR";
        private const string SelectedImageKeySuffix = "UNREADABLE_SELECTED";
        /// <summary>
        /// IgnoredWebsite makes GetFavicon return its default image without any request;
        /// FaviconPath replaces the path of the site address to form the favicon address.
        /// </summary>
        private const string IgnoredWebsite = "unreadable-website";
        private const string FaviconPath = "unreadable-favicon-path";
        /// <summary>
        /// Name prefix for the empty placeholder files created by GetIconFromExtension; the four
        /// thumbnail extensions are compared with the lowercased file extension in
        /// LoadImageFromFile.
        /// </summary>
        private const string ExtensionFileNamePrefix = "unreadable-file-prefix";
        private const string ThumbnailExtension1 = "unreadable-extension-1";
        private const string ThumbnailExtension2 = "unreadable-extension-2";
        private const string ThumbnailExtension3 = "unreadable-extension-3";
        private const string ThumbnailExtension4 = "unreadable-extension-4";

        /// <summary>
        /// ModificationFunctions, SmallImages and LargeImages are parallel lists: position i in
        /// each describes the same registry entry, and Images maps an uppercased key to that
        /// position. Every append in AddImage and AddImageToLists grows all three together, which
        /// keeps the positions aligned.
        /// </summary>
        static readonly List<Func<IImage, IImage>> ModificationFunctions = new List<Func<IImage, IImage>>();
        static readonly Dictionary<string, int> Images = new Dictionary<string, int>();
        static readonly List<IImage> LargeImages = new List<IImage>();
        static readonly List<IImage> SmallImages = new List<IImage>();
        /// <summary>
        /// Static field initializers run before the static constructor body, so these services are
        /// resolved once, on the first use of ImageManager, and kept for the rest of the run.
        /// </summary>
        static readonly IBaseConnectionTypeService<ConnectionType, ConnectionTypeDescriptor> ConnectionTypeService = ServiceContainer.Resolve<IBaseConnectionTypeService<ConnectionType, ConnectionTypeDescriptor>>();
        static readonly IBaseConnectionTypeService<DataEntryConnectionType, DataEntryConnectionTypeDescriptor> DataEntryConnectionTypeService = ServiceContainer.Resolve<IBaseConnectionTypeService<DataEntryConnectionType, DataEntryConnectionTypeDescriptor>>();
        /// <summary>
        /// Favicon cache keyed by the full favicon URL. Failed fetches are stored too, with the
        /// caller's default image, so a failing site is not requested again.
        /// </summary>
        static readonly Dictionary<string, IImage> FaviconDictionary = new Dictionary<string, IImage>();
        static readonly IBaseConnectionTypeService<GroupConnectionType, GroupConnectionTypeDescriptor> GroupConnectionTypeService = ServiceContainer.Resolve<IBaseConnectionTypeService<GroupConnectionType, GroupConnectionTypeDescriptor>>();
        /// <summary>
        /// One delegate instance shared by every selected entry, so all selected positions in
        /// ModificationFunctions refer to the same function.
        /// </summary>
        static readonly Func<IImage, IImage> ModificationFunctionSelected = ModificationFunctionSelectedDefinition;
        static IImage groupSmall;
        static IImage groupLarge;
        static ImageList largeImageList;
        static ImageList shellLargeImageList;
        static ImageList shellSmallImageList;
        static ImageList smallImageList;

        /// <summary>
        /// Sets the group folder images and creates four empty ImageLists. The main lists are
        /// filled by LoadConnectionImages, GetAddOnImageIndex and LoadConnectionImagesAddHoc; the
        /// shell lists are filled by GetShellImageIndex.
        /// </summary>
        static ImageManager()
        {
            GroupSmall = ImageResources.GroupFolderSmall;
            GroupLarge = ImageResources.GroupFolderLarge;

            LargeImageList = new ImageList();
            SmallImageList = new ImageList();

            ShellLargeImageList = new ImageList();
            ShellSmallImageList = new ImageList();
        }

        /// <summary>
        /// Tri-state setting on the data source: Default defers to AllowCustomImageDefaultValue,
        /// True gives true, and any other value gives false.
        /// </summary>
        public static bool AllowCustomImage => ConnectionManager.DataSource.AllowCustomImage == DefaultBoolean.Default ? ConnectionManager.DataSource.AllowCustomImageDefaultValue : ConnectionManager.DataSource.AllowCustomImage == DefaultBoolean.True;

        /// <summary>
        /// Read through to the application descriptor on each access; nothing is cached here.
        /// </summary>
        public static IImage ApplicationLarge => ApplicationManager.Descriptor.ApplicationLarge;

        public static IImage ApplicationSmall => ApplicationManager.Descriptor.ApplicationSmall;
        public static IImage DashboardApplicationLarge => ApplicationManager.Descriptor.DashboardApplicationLarge;

        public static IImage GroupLarge
        {
            get { return groupLarge; }
            private set { groupLarge = value; }
        }

        public static IImage GroupSmall
        {
            get { return groupSmall; }
            private set { groupSmall = value; }
        }

        /// <summary>
        /// Indexes returned by GetImageIndex and GetAddOnImageIndex point into LargeImageList and
        /// SmallImageList, because these lists are filled in registry order.
        /// </summary>
        public static ImageList LargeImageList
        {
            get { return largeImageList; }
            private set { largeImageList = value; }
        }

        /// <summary>
        /// Within this class the shell lists are filled only by GetShellImageIndex, with one entry
        /// per file extension, and ClearImages does not empty them.
        /// </summary>
        public static ImageList ShellLargeImageList
        {
            get { return shellLargeImageList; }
            private set { shellLargeImageList = value; }
        }

        public static ImageList ShellSmallImageList
        {
            get { return shellSmallImageList; }
            private set { shellSmallImageList = value; }
        }

        public static ImageList SmallImageList
        {
            get { return smallImageList; }
            private set { smallImageList = value; }
        }

        /// <summary>
        /// Returns the registry index for an add-on subtype and registers the add-on's images on
        /// the first request. An empty subtype, an unknown add-on, or an add-on missing either
        /// image gives the not-found index (4, or 5 when selected). A non-empty subtype must be in
        /// GUID format, because new Guid throws FormatException otherwise and nothing here catches
        /// it.
        /// </summary>
        public static int GetAddOnImageIndex(string connectionSubType, bool selected)
        {
            if (string.IsNullOrEmpty(connectionSubType))
            {
                return selected ? SelectedNotFoundImageIndex : NotFoundImageIndex;
            }

            // The key is AddOn, then ImageKeySeparator, then the subtype, with
            // SelectedImageKeySuffix added for the selected variant, all uppercased. A later call
            // with the same arguments hits the dictionary and skips the add-on lookup.
            string key = ConnectionType.AddOn.ToString() + ImageKeySeparator + connectionSubType;
            if (selected)
            {
                key += SelectedImageKeySuffix;
            }

            key = key.ToUpper();
            if (Images.ContainsKey(key))
            {
                return Images[key];
            }

            AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));
            // In this case nothing is registered, so the add-on lookup runs again on every later
            // call for the same subtype.
            if (addOnInfo == null || addOnInfo.ImageLarge == null || addOnInfo.ImageSmall == null)
            {
                return selected ? SelectedNotFoundImageIndex : NotFoundImageIndex;
            }

            IImage largeImage;
            IImage smallImage;
            // The selected variant holds its own copies of both images, so its entry never shares
            // image objects with the plain entry.
            if (selected)
            {
                largeImage = addOnInfo.ImageLarge.Copy();
                smallImage = addOnInfo.ImageSmall.Copy();
            }
            else
            {
                largeImage = addOnInfo.ImageLarge;
                smallImage = addOnInfo.ImageSmall;
            }

            // addSelected is false because this call already builds the variant it needs. The key
            // was shown absent above, so AddImage appends exactly one entry, and the two ImageList
            // additions that follow land at the same position as Images[key].
            AddImage(smallImage, largeImage, key, false);
            SmallImageList.Images.Add(smallImage, selected ? ModificationFunctionSelected : null);
            LargeImageList.Images.Add(largeImage, selected ? ModificationFunctionSelected : null);
            return Images[key];
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 text before conversion; a null array makes Encoding.GetString
        /// throw ArgumentNullException.
        /// </summary>
        public static Daldevel.Drawing.Image ConvertSvgToImage(byte[] svgImageRaw, int size)
        {
            return ConvertSvgToImage(Encoding.UTF8.GetString(svgImageRaw), size);
        }

        /// <summary>
        /// Null or empty text gives null. Each conversion receives a fresh GUID string as its name,
        /// so no two calls share a name.
        /// </summary>
        public static Daldevel.Drawing.Image ConvertSvgToImage(string svgImageRaw, int size)
        {
            if (string.IsNullOrEmpty(svgImageRaw))
            {
                return null;
            }

            return ImageResources.SvgConverterService.Convert(svgImageRaw, Guid.NewGuid().ToString(), size);
        }

        /// <summary>
        /// Every GetDefaultLargeImage overload follows one pattern: look up the descriptor for the
        /// type and subtype, return its image for that subtype, and fall back to a fixed resource
        /// when no descriptor exists.
        /// </summary>
        public static IImage GetDefaultLargeImage(ContactConnectionType connectionType, string connectionSubType)
        {
            ContactTypeDescriptor descriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.ContactDefaultLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        public static IImage GetDefaultLargeImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.DataEntryAccountLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// Group is answered before any lookup. When no descriptor is found, AddOn tries the
        /// add-on's own large image (the subtype must parse as a GUID), TemplateGroup has its own
        /// resource, and every other type gets the generic session image.
        /// </summary>
        public static IImage GetDefaultLargeImage(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.Group)
            {
                return GroupLarge;
            }

            ConnectionTypeDescriptor descriptor = ConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                if (connectionType == ConnectionType.AddOn)
                {
                    AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));
                    if (addOnInfo != null && addOnInfo.ImageLarge != null)
                    {
                        return addOnInfo.ImageLarge;
                    }

                    return ImageResources.StatusAddOnMissingLarge;
                }

                if (connectionType == ConnectionType.TemplateGroup)
                {
                    return ImageResources.RibbonTemplateGroupLarge;
                }

                return ImageResources.DashboardSessionLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        public static IImage GetDefaultLargeImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            SessionToolConnectionTypeDescriptor descriptor = SessionToolTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.MacroScriptSessionToolLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// Application tools are not supported on this platform. As a result, GetLargeImage and
        /// GetSmallImage throw for an ApplicationTool connection that has no loadable custom image
        /// and no embedded bytes.
        /// </summary>
        public static IImage GetDefaultLargeImage(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            throw new PlatformNotSupportedException();
        }

        /// <summary>
        /// A data entry with zero or several connection types gets the Account default with an
        /// empty subtype. Only a single type is resolved, and then the descriptor's
        /// DefaultLargeImage is used rather than an image chosen per subtype.
        /// </summary>
        public static IImage GetDefaultLargeImage(DataEntryConnection dataEntryConnection)
        {
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                return GetDefaultLargeImage(DataEntryConnectionType.Account, string.Empty);
            }

            if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                return GetDefaultLargeImage(DataEntryConnectionType.Account, string.Empty);
            }

            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeService.Find(dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType, dataEntryConnection.ConnectionTypes[0].SubConnectionType);
            if (descriptor == null)
            {
                return ImageResources.DataEntryAccountLarge;
            }

            return descriptor.DefaultLargeImage;
        }

        public static IImage GetDefaultLargeImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            CredentialResolverConnectionTypeDescriptor descriptor = CredentialTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.CredentialDefaultLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        public static IImage GetDefaultLargeImage(DocumentConnectionType connectionType, string connectionSubType)
        {
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.DocumentDefaultLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        public static IImage GetDefaultLargeImage(GroupConnectionType connectionType, string connectionSubType)
        {
            GroupConnectionTypeDescriptor descriptor = GroupConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return GroupLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// VPN descriptors come from Kernel.VPNService, and a found descriptor returns
        /// DefaultLargeImage without consulting the subtype again; a miss falls back to the custom
        /// VPN image.
        /// </summary>
        public static IImage GetDefaultLargeImage(VPNApplication connectionType, string connectionSubType)
        {
            VPNTypeDescriptor descriptor = Kernel.VPNService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.VPNCustomLarge;
            }

            return descriptor.DefaultLargeImage;
        }

        /// <summary>
        /// Small counterpart of the VPN overload above, with the same lookup and fallback rule.
        /// </summary>
        public static IImage GetDefaultSmallImage(VPNApplication connectionType, string connectionSubType)
        {
            VPNTypeDescriptor descriptor = Kernel.VPNService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.VPNCustomSmall;
            }

            return descriptor.DefaultSmallImage;
        }

        public static IImage GetDefaultSmallImage(ContactConnectionType connectionType, string connectionSubType)
        {
            ContactTypeDescriptor descriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.ContactDefaultSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        public static IImage GetDefaultSmallImage(DocumentConnectionType connectionType, string connectionSubType)
        {
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.DocumentDefaultSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        /// <summary>
        /// A miss returns the shared group folder image, the same object registered as the built-in
        /// group entry at index 0.
        /// </summary>
        public static IImage GetDefaultSmallImage(GroupConnectionType connectionType, string connectionSubType)
        {
            GroupConnectionTypeDescriptor descriptor = GroupConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return GroupSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        public static IImage GetDefaultSmallImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.DataEntryAccountSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        /// <summary>
        /// Same single-type rule as the large overload: zero or more than one connection type falls
        /// back to Account with an empty subtype.
        /// </summary>
        public static IImage GetDefaultSmallImage(DataEntryConnection dataEntryConnection)
        {
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                return GetDefaultSmallImage(DataEntryConnectionType.Account, string.Empty);
            }

            if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                return GetDefaultSmallImage(DataEntryConnectionType.Account, string.Empty);
            }

            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeService.Find(dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType, dataEntryConnection.ConnectionTypes[0].SubConnectionType);
            if (descriptor == null)
            {
                return ImageResources.DataEntryAccountSmall;
            }

            return descriptor.DefaultSmallImage;
        }

        /// <summary>
        /// Same fallbacks as the large ConnectionType overload. The AddOn branch is tested first,
        /// and a missing add-on image gives the small missing-add-on resource.
        /// </summary>
        public static IImage GetDefaultSmallImage(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.Group)
            {
                return GroupSmall;
            }

            ConnectionTypeDescriptor descriptor = ConnectionTypeService.Find(connectionType, connectionSubType);
            if (descriptor == null && connectionType == ConnectionType.AddOn)
            {
                AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));
                if (addOnInfo != null && addOnInfo.ImageSmall != null)
                {
                    return addOnInfo.ImageSmall;
                }

                return ImageResources.StatusAddOnMissingSmall;
            }

            if (descriptor == null)
            {
                if (connectionType == ConnectionType.TemplateGroup)
                {
                    return ImageResources.RibbonTemplateGroupSmall;
                }

                return ImageResources.DashboardSessionSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        public static IImage GetDefaultSmallImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            SessionToolConnectionTypeDescriptor descriptor = SessionToolTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.MacroScriptSessionToolSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        public static IImage GetDefaultSmallImage(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            throw new PlatformNotSupportedException();
        }

        public static IImage GetDefaultSmallImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            CredentialResolverConnectionTypeDescriptor descriptor = CredentialTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return ImageResources.CredentialDefaultSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        /// <summary>
        /// The SVG-name overloads mirror the image overloads but return a name from SvgNames on a
        /// miss. Their descriptors come from the type managers (VPNManager here), not from the
        /// services used for images.
        /// </summary>
        public static string GetDefaultSvgName(VPNApplication connectionType, string connectionSubType)
        {
            VPNTypeDescriptor descriptor = VPNManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.VPN;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(SyncConnectionType connectionType, string connectionSubType)
        {
            SyncTypeDescriptor descriptor = SyncTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.Sync;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(ContactConnectionType connectionType, string connectionSubType)
        {
            ContactTypeDescriptor descriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.Contact;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(DocumentConnectionType connectionType, string connectionSubType)
        {
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.Document;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(GroupConnectionType connectionType, string connectionSubType)
        {
            GroupConnectionTypeDescriptor descriptor = GroupConnectionTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.Folder;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(DataEntryConnectionType connectionType, string connectionSubType)
        {
            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.DataEntry;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        /// <summary>
        /// Unlike the data-entry image overloads, several connection types do not fall back to
        /// Account here: the first entry is used. Only a null connection or an empty list takes the
        /// Account path.
        /// </summary>
        public static string GetDefaultSvgName(DataEntryConnection dataEntryConnection)
        {
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                return GetDefaultSvgName(DataEntryConnectionType.Account, string.Empty);
            }

            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeManager.Find(dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType, dataEntryConnection.ConnectionTypes[0].SubConnectionType);
            if (descriptor == null)
            {
                return SvgNames.DataEntry;
            }

            return descriptor.SvgName;
        }

        /// <summary>
        /// AddOn without a descriptor yields null, so callers receive no SVG name for it and must
        /// rely on an image instead.
        /// </summary>
        public static string GetDefaultSvgName(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.Group)
            {
                return SvgNames.Folder;
            }

            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null && connectionType == ConnectionType.AddOn)
            {
                return null;
            }

            if (descriptor == null)
            {
                if (connectionType == ConnectionType.TemplateGroup)
                {
                    return SvgNames.TemplateGroup;
                }

                return SvgNames.Session;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(SessionToolConnectionType connectionType, string connectionSubType)
        {
            SessionToolConnectionTypeDescriptor descriptor = SessionToolTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.SessionTool;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        public static string GetDefaultSvgName(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            CredentialResolverConnectionTypeDescriptor descriptor = CredentialTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
            {
                return SvgNames.Credentials;
            }

            return descriptor.GetSvgName(connectionSubType);
        }

        /// <summary>
        /// Fetches a site's favicon synchronously and caches the result by favicon URL. timeout is
        /// in milliseconds, as WebRequest.Timeout expects, so with the default the calling thread
        /// can wait about two seconds for an uncached site. Any failure is logged at debug level
        /// and answered with defaultImage.
        /// </summary>
        public static IImage GetFavicon(string website, IImage defaultImage, int timeout = 2000)
        {
            string faviconUrl = string.Empty;
            if (website == IgnoredWebsite)
            {
                return defaultImage;
            }

            try
            {
                // new Uri throws UriFormatException on a relative or malformed address. That
                // exception reaches the catch while faviconUrl is still empty, so nothing is
                // cached for it.
                if (string.IsNullOrEmpty(new Uri(website).ToString()))
                {
                    return null;
                }

                // UriBuilder keeps the scheme, host and port of the site and replaces the path
                // with FaviconPath. Two page addresses on the same host without a query therefore
                // yield the same favicon URL and share one cache entry.
                faviconUrl = new UriBuilder(website) { Path = FaviconPath }.Uri.ToString();

                IImage favicon;
                // A cached entry may be the defaultImage of an earlier failing call, and it is
                // returned even if this caller passed a different default.
                if (FaviconDictionary.TryGetValue(faviconUrl, out favicon))
                {
                    return favicon;
                }

                WebRequest request = WebRequest.Create(faviconUrl);
                request.Timeout = timeout;
                using (Stream stream = request.GetResponse().GetResponseStream())
                {
                    if (stream == null)
                    {
                        FaviconDictionary.Add(faviconUrl, defaultImage);
                        return defaultImage;
                    }

                    // Decoding errors are handled locally, so an undecodable response is cached as
                    // defaultImage without being logged.
                    try
                    {
                        favicon = NSImage.FromStream(stream).ToIImage();
                    }
                    catch
                    {
                        favicon = defaultImage;
                    }

                    FaviconDictionary.Add(faviconUrl, favicon);
                    return favicon;
                }
            }
            catch (Exception ex)
            {
                // Failures after faviconUrl is known, such as a timeout or a WebException from
                // GetResponse on an HTTP error, are cached so the same request is not repeated.
                LogManager.LogDebug(ex, false, true);
                if (!string.IsNullOrEmpty(faviconUrl))
                {
                    FaviconDictionary.Add(faviconUrl, defaultImage);
                }

                return defaultImage;
            }
        }

        /// <summary>
        /// Returns the system icon for a file with the given extension. On first use it creates an
        /// empty placeholder file named ExtensionFileNamePrefix plus the extension in the
        /// extensions directory, then asks NSWorkspace for that file's icon. With no extension and
        /// allowNoExtension false, the directory itself is queried instead. Errors are logged
        /// silently and give null.
        /// </summary>
        public static IImage GetIconFromExtension(string extension, bool small, bool allowNoExtension = false)
        {
            try
            {
                string path;
                if (!string.IsNullOrEmpty(extension) || allowNoExtension)
                {
                    path = Path.Combine(FileManager.ExtensionsDirectory, ExtensionFileNamePrefix + extension);
                    // The placeholder is created once and left in place, so later calls for the
                    // same extension reuse it.
                    if (!File.Exists(path))
                    {
                        File.WriteAllText(path, string.Empty);
                    }
                }
                else
                {
                    path = FileManager.ExtensionsDirectory;
                }

                return NSWorkspace.SharedWorkspace.IconForFile(path).ToIImage();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the thumbnail from LoadImageFromFile, or null when the file is missing or its
        /// extension is not one of the thumbnail extensions.
        /// </summary>
        public static IImage GetImage(string fileName, int defaultWidth)
        {
            IImage image = LoadImageFromFile(fileName, defaultWidth);
            if (image != null)
            {
                return image;
            }

            return null;
        }

        /// <summary>
        /// An unknown ID gets the small application image instead of null.
        /// </summary>
        public static IImage GetImageByConnectionID(string connectionID)
        {
            Connection connection = ConnectionManager.FindConnection(connectionID);
            if (connection != null)
            {
                return GetSmallImage(connection);
            }

            return ApplicationSmall;
        }

        public static byte[] GetImageBytes(IImage image)
        {
            return image.ToByteArray();
        }

        /// <summary>
        /// Turns stored image bytes into an image no larger than size by size. SVG content goes
        /// through ConvertSvgToImage, raster bytes are decoded with NSImage, and a decoding
        /// exception gives null; null or empty input gives null immediately.
        /// </summary>
        public static Daldevel.Drawing.Image GetImageFromImageBytes(byte[] imageBytes, int size)
        {
            if (ArrayUtils.IsNullOrEmpty(imageBytes))
            {
                return null;
            }

            // If SVG conversion throws, the error is logged and the bytes are tried as a raster
            // image below. A conversion that returns null without throwing is returned as null.
            if (IsSvgBytes(imageBytes))
            {
                try
                {
                    return ConvertSvgToImage(Encoding.UTF8.GetString(imageBytes), size);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebug(ex, false, true);
                }
            }

            NSImage image;
            try
            {
                using (MemoryStream stream = new MemoryStream(imageBytes))
                {
                    image = NSImage.FromStream(stream);
                }
            }
            catch
            {
                return null;
            }

            // Example with size 32: a 100x80 image exceeds 64 in width, so the result holds a
            // 64-pixel representation followed by a 32-pixel one. A 50x40 image gets only the
            // 32-pixel one, and a 32x32 image is returned unchanged. ResizeImage is always asked
            // for square sizes.
            if (image.Size.Width > size || image.Size.Height > size)
            {
                NSImage resizedImage = new NSImage(new CGSize(size, size));
                if (image.Size.Width > size * 2 || image.Size.Height > size * 2)
                {
                    NSImage doubleSizeImage = (NSImage)ImageUtils.ResizeImage(image, size * 2, size * 2);
                    // Only the first representation of each resized image is copied into the
                    // result.
                    resizedImage.AddRepresentation(doubleSizeImage.Representations()[0]);
                }

                NSImage normalSizeImage = (NSImage)ImageUtils.ResizeImage(image, size, size);
                resizedImage.AddRepresentation(normalSizeImage.Representations()[0]);
                return resizedImage;
            }

            return image;
        }

        /// <summary>
        /// Resolves a connection's registry index, and a null connection gives -1. Unless custom
        /// images are disabled, a connection with embedded bytes or an image name is looked up by
        /// ImageMD5 first. Embedded images are registered without a selected copy, so for them the
        /// plain key is used even when selected is true. Otherwise the connection type selects the
        /// family-specific overload.
        /// </summary>
        public static int GetImageIndex(Connection connection, bool selected = false)
        {
            if (connection == null)
            {
                return -1;
            }

            if (!OptionManager.Options.DisableCustomImages)
            {
                if (connection.HasImage || !string.IsNullOrEmpty(connection.ImageName))
                {
                    int index = FindImageIndex(connection.ImageMD5, !connection.HasImage && selected);
                    if (index != NotFoundImageIndex)
                    {
                        return index;
                    }
                }
            }

            // AddOn goes to GetAddOnImageIndex, which can register the add-on on demand. Every
            // other family only finds entries that were registered earlier.
            switch (connection.ConnectionType)
            {
                case ConnectionType.Group:
                    return GetImageIndex(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType, selected);
                case ConnectionType.Sync:
                    return GetImageIndex(connection.Sync.SyncType, connection.Sync.ConnectionSubType, selected);
                case ConnectionType.Document:
                    return GetImageIndex(connection.Document.DocumentType, connection.Document.ConnectionSubType, selected);
                case ConnectionType.Contact:
                    return GetImageIndex(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType, selected);
                case ConnectionType.SessionTool:
                    return GetImageIndex(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType, selected);
                case ConnectionType.ApplicationTool:
                    return GetImageIndex(connection.Tools.ApplicationToolConnectionType, connection.Tools.ConnectionSubType, selected);
                case ConnectionType.DataEntry:
                    return GetImageIndex(connection.DataEntry, selected);
                case ConnectionType.Credential:
                    return GetImageIndex(connection.Credentials.CredentialType, connection.ConnectionSubType, selected);
                case ConnectionType.VPN:
                    return GetImageIndex(connection.VPN.Application, connection.VPN.ApplicationSubType, selected);
                case ConnectionType.AddOn:
                    return GetAddOnImageIndex(connection.ConnectionSubType, selected);
                default:
                    return GetImageIndex(connection.ConnectionType, connection.ConnectionSubType, selected);
            }
        }

        /// <summary>
        /// Builds the key SessionTool_ plus the type name, adding ImageKeySeparator and the subtype
        /// when a subtype is given. Unlike most family overloads, a miss is returned as the
        /// not-found index with no retry on a generic entry.
        /// </summary>
        public static int GetImageIndex(SessionToolConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = SessionToolImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            return FindImageIndex(key, selected);
        }

        public static int GetImageIndex(ApplicationToolConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = ApplicationToolImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            return FindImageIndex(key, selected);
        }

        /// <summary>
        /// The family overloads below share one scheme. They try the prefixed type-plus-subtype
        /// key, and on either not-found index they retry with the bare ConnectionType name, which
        /// LoadConnectionImages registers from ConnectionTypeService when that service has a
        /// descriptor for it. Example: VPN application X with subtype s tries VPN_X,
        /// ImageKeySeparator, s; then it tries VPN.
        /// </summary>
        public static int GetImageIndex(VPNApplication connectionType, string connectionSubType, bool selected)
        {
            string key = VPNImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.VPN.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(CredentialResolverConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = CredentialResolverImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.Credential.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(DocumentConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = DocumentImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.Document.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(ContactConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = ContactImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.Contact.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(SyncConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = SyncImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.Sync.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(GroupConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = GroupImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.Group.ToString(), selected);
            }

            return index;
        }

        /// <summary>
        /// Mirrors the data-entry default-image rule. Zero or several connection types use the
        /// Account key with no subtype, while a single type uses its own type and subtype before
        /// the DataEntry fallback.
        /// </summary>
        public static int GetImageIndex(DataEntryConnection dataEntryConnection, bool selected)
        {
            string key;
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                key = DataEntryImageKeyPrefix + DataEntryConnectionType.Account.ToString();
            }
            else if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                key = DataEntryImageKeyPrefix + DataEntryConnectionType.Account.ToString();
            }
            else
            {
                DataEntryConnectionType dataEntryConnectionType = dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType;
                string subConnectionType = dataEntryConnection.ConnectionTypes[0].SubConnectionType;
                key = DataEntryImageKeyPrefix + dataEntryConnectionType.ToString();
                if (!string.IsNullOrEmpty(subConnectionType))
                {
                    key = key + ImageKeySeparator + subConnectionType;
                }
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.DataEntry.ToString(), selected);
            }

            return index;
        }

        public static int GetImageIndex(DataEntryConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = DataEntryImageKeyPrefix + connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            int index = FindImageIndex(key, selected);
            if (index == NotFoundImageIndex || index == SelectedNotFoundImageIndex)
            {
                return FindImageIndex(ConnectionType.DataEntry.ToString(), selected);
            }

            return index;
        }

        /// <summary>
        /// Main-family keys are the bare enum name, matching what LoadConnectionImages registers
        /// from ConnectionTypeService, and a miss is returned without fallback.
        /// </summary>
        public static int GetImageIndex(ConnectionType connectionType, string connectionSubType, bool selected)
        {
            string key = connectionType.ToString();
            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key = key + ImageKeySeparator + connectionSubType;
            }

            return FindImageIndex(key, selected);
        }

        /// <summary>
        /// Order of preference: first the custom image named by ImageName; then, when the
        /// connection carries no embedded bytes, the family default; otherwise the embedded bytes
        /// decoded at 32 pixels. A named custom image that fails to load falls through to the later
        /// steps.
        /// </summary>
        public static IImage GetLargeImage(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(connection.ImageName))
            {
                IImage customImage = CustomImageManager.LoadCustomLargeImage(connection.ImageName);
                if (customImage != null)
                {
                    return customImage;
                }
            }

            // An empty byte array is treated the same as no embedded image.
            if (connection.Image == null || connection.Image.Length == 0)
            {
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Credential:
                        return GetDefaultLargeImage(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    case ConnectionType.VPN:
                        return GetDefaultLargeImage(connection.VPN.Application, connection.VPN.ApplicationSubType);
                    case ConnectionType.Contact:
                        return GetDefaultLargeImage(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
                    case ConnectionType.Document:
                        return GetDefaultLargeImage(connection.Document.DocumentType, connection.Document.ConnectionSubType);
                    case ConnectionType.SessionTool:
                        return GetDefaultLargeImage(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    case ConnectionType.Group:
                        return GetDefaultLargeImage(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    case ConnectionType.DataEntry:
                        return GetDefaultLargeImage(connection.DataEntry);
                    case ConnectionType.ApplicationTool:
                        return GetDefaultLargeImage(connection.Tools.ApplicationToolConnectionType, connection.ConnectionSubType);
                    default:
                        return GetDefaultLargeImage(connection.ConnectionType, connection.ConnectionSubType);
                }
            }

            // Decoding failures give null here rather than a family default.
            return GetImageFromImageBytes(connection.Image, 32);
        }

        /// <summary>
        /// Bounds-checked read from the registry; any index outside the list, including -1, gives
        /// null.
        /// </summary>
        public static IImage GetLargeImage(int index)
        {
            if (index < 0 || LargeImages.Count <= index)
            {
                return null;
            }

            return LargeImages[index];
        }

        /// <summary>
        /// Both shell getters return the same index. GetShellImageIndex adds to the small and large
        /// shell lists together, which keeps one position valid for both.
        /// </summary>
        public static int GetShellLargeImageIndex(string fileName)
        {
            return GetShellImageIndex(fileName);
        }

        public static int GetShellSmallImageIndex(string fileName)
        {
            return GetShellImageIndex(fileName);
        }

        public static IImage GetSmallImage(int index)
        {
            if (index < 0 || SmallImages.Count <= index)
            {
                return null;
            }

            return SmallImages[index];
        }

        /// <summary>
        /// Same order as GetLargeImage, using small resources and decoding embedded bytes at 16
        /// pixels.
        /// </summary>
        public static IImage GetSmallImage(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(connection.ImageName))
            {
                IImage customImage = CustomImageManager.LoadCustomSmallImage(connection.ImageName);
                if (customImage != null)
                {
                    return customImage;
                }
            }

            if (connection.Image == null || connection.Image.Length == 0)
            {
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Contact:
                        return GetDefaultSmallImage(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
                    case ConnectionType.Credential:
                        return GetDefaultSmallImage(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    case ConnectionType.VPN:
                        return GetDefaultSmallImage(connection.VPN.Application, connection.VPN.ApplicationSubType);
                    case ConnectionType.Document:
                        return GetDefaultSmallImage(connection.Document.DocumentType, connection.Document.ConnectionSubType);
                    case ConnectionType.Group:
                        return GetDefaultSmallImage(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    case ConnectionType.SessionTool:
                        return GetDefaultSmallImage(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    case ConnectionType.DataEntry:
                        return GetDefaultSmallImage(connection.DataEntry);
                    case ConnectionType.ApplicationTool:
                        return GetDefaultSmallImage(connection.Tools.ApplicationToolConnectionType, connection.ConnectionSubType);
                    default:
                        return GetDefaultSmallImage(connection.ConnectionType, connection.ConnectionSubType);
                }
            }

            return GetImageFromImageBytes(connection.Image, 16);
        }

        /// <summary>
        /// Looks the image up by name through the collection's indexer and converts it to its
        /// position; null inputs or a missing name give -1.
        /// </summary>
        public static int GetSmallImageIndex(ImageCollection imageList, string name)
        {
            if (imageList == null || string.IsNullOrEmpty(name))
            {
                return -1;
            }

            IImage image = imageList[name];
            if (image == null)
            {
                return -1;
            }

            return imageList.IndexOf(image);
        }

        /// <summary>
        /// Once ImageName is set, the custom manager's answer is returned as is, even when it is
        /// null, without trying the defaults. A connection with embedded bytes gets null, so the
        /// caller has no SVG name for it.
        /// </summary>
        public static string GetSvgName(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(connection.ImageName))
            {
                return CustomImageManager.GetCustomSvgName(connection.ImageName);
            }

            if (connection.Image == null || connection.Image.Length == 0)
            {
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Contact:
                        return GetDefaultSvgName(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
                    case ConnectionType.Credential:
                        return GetDefaultSvgName(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    case ConnectionType.VPN:
                        return GetDefaultSvgName(connection.VPN.Application, connection.VPN.ApplicationSubType);
                    case ConnectionType.Document:
                        return GetDefaultSvgName(connection.Document.DocumentType, connection.Document.ConnectionSubType);
                    case ConnectionType.Group:
                        return GetDefaultSvgName(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    case ConnectionType.Sync:
                        return GetDefaultSvgName(connection.Sync.SyncType, connection.Sync.ConnectionSubType);
                    case ConnectionType.SessionTool:
                        return GetDefaultSvgName(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    case ConnectionType.DataEntry:
                        return GetDefaultSvgName(connection.DataEntry);
                    default:
                        return GetDefaultSvgName(connection.ConnectionType, connection.ConnectionSubType);
                }
            }

            return null;
        }

        /// <summary>
        /// == on interface-typed operands compares references, so only the exact object a
        /// descriptor returns counts as a default. A copy, or a re-decoded image with the same
        /// pixels, does not count.
        /// </summary>
        public static bool IsDefaultLargeImage(IImage image, string connectionSubType, IConnectionTypeDescriptor[] descriptors)
        {
            if (descriptors == null || image == null)
            {
                return false;
            }

            foreach (IConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.GetLargeImage(connectionSubType) == image)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same reference test for small images, limited to ConnectionTypeDescriptor arrays.
        /// </summary>
        public static bool IsDefaultSmallImage(IImage image, string connectionSubType, ConnectionTypeDescriptor[] descriptors)
        {
            if (descriptors == null || image == null)
            {
                return false;
            }

            foreach (ConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.GetSmallImage(connectionSubType) == image)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cheap sniffing rather than parsing: at least 11 bytes, a first byte of '&lt;', and a
        /// second byte of '?' or 's'. Any text starting with '&lt;?' passes whether or not it is
        /// SVG, and a byte order mark or leading whitespace makes the test fail.
        /// </summary>
        public static bool IsSvgBytes(byte[] imageBytes)
        {
            if (imageBytes != null && imageBytes.Length > 10)
            {
                return imageBytes[0] == '<' && (imageBytes[1] == '?' || imageBytes[1] == 's');
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the whole registry and both main ImageLists, and the order of steps matters.
        /// ClearImages runs first so positions restart at 0, then the four built-ins claim indexes
        /// 0 to 7. Next, every descriptor of each family gets one base entry and one entry per
        /// subtype, each with a selected copy, and the connections' own images come last. AddImage
        /// skips keys that already exist, so the first registration of a key wins.
        /// </summary>
        public static void LoadConnectionImages(Connection[] connections)
        {
            ClearImages();
            AddImage(GroupSmall, GroupLarge, GroupImageKeySuffix, true);
            AddImage(ImageResources.StatusConnectedSmall, ImageResources.StatusConnectedLarge, RunningImageKeySuffix, true);
            AddImage(ImageResources.SessionAddOnSmall, ImageResources.SessionAddOnLarge, NotFoundImageKeySuffix, true);
            AddImage(ImageResources.GroupRootSmall, ImageResources.GroupRootLarge, GroupRootKeySuffix, true);

            // Base images are requested with a null subtype, typed as string so the
            // string-parameter overloads are called. Keys in this family are the bare enum names.
            foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeService.Descriptors)
            {
                string key = descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (SessionToolConnectionTypeDescriptor descriptor in SessionToolTypeManager.Descriptors)
            {
                string key = SessionToolImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (CredentialResolverConnectionTypeDescriptor descriptor in CredentialTypeManager.Descriptors)
            {
                string key = CredentialResolverImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            // VPN descriptors are registered once per application-and-subtype pair with their
            // default images, and no separate AddSubTypeImages pass is made for them.
            foreach (VPNTypeDescriptor descriptor in VPNManager.Descriptors)
            {
                string key = VPNImageKeyPrefix + descriptor.Application.ToString();
                if (!string.IsNullOrEmpty(descriptor.ApplicationSubType))
                {
                    key = key + ImageKeySeparator + descriptor.ApplicationSubType;
                }

                AddImage(descriptor.DefaultSmallImage, descriptor.DefaultLargeImage, key, true);
            }

            foreach (DataEntryConnectionTypeDescriptor descriptor in DataEntryConnectionTypeService.Descriptors)
            {
                string key = DataEntryImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (GroupConnectionTypeDescriptor descriptor in GroupConnectionTypeService.Descriptors)
            {
                string key = GroupImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (DocumentTypeDescriptor descriptor in DocumentTypeManager.Descriptors)
            {
                string key = DocumentImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (ContactTypeDescriptor descriptor in ContactTypeManager.Descriptors)
            {
                string key = ContactImageKeyPrefix + descriptor.ConnectionType.ToString();
                AddImage(descriptor.GetSmallImage((string)null), descriptor.GetLargeImage((string)null), key, true);
                AddSubTypeImages(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            if (connections != null)
            {
                // Flattens each top-level connection together with its direct Children; children
                // of those children are not added here.
                List<Connection> allConnections = new List<Connection>();
                foreach (Connection connection in connections)
                {
                    allConnections.Add(connection);
                    foreach (Connection child in connection.Children)
                    {
                        allConnections.Add(child);
                    }
                }

                foreach (Connection connection in allConnections)
                {
                    // When custom images are disabled, no connection image is registered at all.
                    if (OptionManager.Options.DisableCustomImages)
                    {
                        break;
                    }

                    if (!connection.HasImage && string.IsNullOrEmpty(connection.ImageName))
                    {
                        continue;
                    }

                    // Embedded bytes are decoded once at 32 pixels, and the same image fills both
                    // the small and the large slot, with no selected copy. A decode that returns
                    // null is skipped by AddImage, so a later lookup by ImageMD5 misses and the
                    // type default is used.
                    if (connection.HasImage)
                    {
                        Daldevel.Drawing.Image image = GetImageFromImageBytes(connection.Image, 32);
                        AddImage(image, image, connection.ImageMD5, false);
                    }
                    else if (!string.IsNullOrEmpty(connection.ImageName))
                    {
                        // Named custom images get a selected copy, which GetImageIndex requests
                        // when selected is true and the connection has no embedded bytes.
                        // Connections with the same ImageMD5 share one entry.
                        IImage smallImage = CustomImageManager.LoadCustomSmallImage(connection.ImageName);
                        IImage largeImage = CustomImageManager.LoadCustomLargeImage(connection.ImageName);
                        AddImage(smallImage, largeImage, connection.ImageMD5, true);
                    }
                }
            }

            // Copying the parallel lists in a single pass makes each ImageList position equal to
            // the registry index that FindImageIndex returns.
            Func<IImage, IImage>[] modificationFunctions = ModificationFunctions.ToArray();
            SmallImageList.Images.AddRange(SmallImages.ToArray(), modificationFunctions);
            LargeImageList.Images.AddRange(LargeImages.ToArray(), modificationFunctions);
        }

        /// <summary>
        /// Adds images for further connections without clearing anything. Each new entry is written
        /// to the registry and to the ImageLists at once, so indexes stay aligned. Null input does
        /// nothing, and the flattening and the DisableCustomImages check follow
        /// LoadConnectionImages.
        /// </summary>
        public static void LoadConnectionImagesAddHoc(Connection[] connections)
        {
            if (connections == null)
            {
                return;
            }

            List<Connection> allConnections = new List<Connection>();
            foreach (Connection connection in connections)
            {
                allConnections.Add(connection);
                foreach (Connection child in connection.Children)
                {
                    allConnections.Add(child);
                }
            }

            foreach (Connection connection in allConnections)
            {
                if (OptionManager.Options.DisableCustomImages)
                {
                    return;
                }

                if (!connection.HasImage && string.IsNullOrEmpty(connection.ImageName))
                {
                    continue;
                }

                if (connection.HasImage)
                {
                    Daldevel.Drawing.Image image = GetImageFromImageBytes(connection.Image, 32);
                    AddImageToLists(image, image, connection.ImageMD5, false);
                    // The connection is done once its embedded image bytes are registered.
                    // Connections after it in the list are still processed in this call.
                    continue;
                }

                if (!string.IsNullOrEmpty(connection.ImageName))
                {
                    IImage smallImage = CustomImageManager.LoadCustomSmallImage(connection.ImageName);
                    IImage largeImage = CustomImageManager.LoadCustomLargeImage(connection.ImageName);
                    AddImageToLists(smallImage, largeImage, connection.ImageMD5, true);
                }
            }
        }

        /// <summary>
        /// Appends a plain entry under the uppercased key unless the key already exists. When
        /// addSelected is true it also appends a selected entry that holds copies of both images
        /// and carries ModificationFunctionSelected. A null image skips the whole call. Only the
        /// three lists and the dictionary change; filling the ImageLists is left to the caller.
        /// </summary>
        private static void AddImage(IImage smallImage, IImage largeImage, string key, bool addSelected = false)
        {
            if (smallImage == null || largeImage == null)
            {
                return;
            }

            key = key.ToUpper();
            if (!Images.ContainsKey(key))
            {
                SmallImages.Add(smallImage);
                LargeImages.Add(largeImage);
                ModificationFunctions.Add(null);
                Images.Add(key, SmallImages.Count - 1);
            }

            if (addSelected)
            {
                key += SelectedImageKeySuffix;
                if (!Images.ContainsKey(key))
                {
                    IImage selectedSmallImage = smallImage.Copy();
                    IImage selectedLargeImage = largeImage.Copy();
                    SmallImages.Add(selectedSmallImage);
                    LargeImages.Add(selectedLargeImage);
                    ModificationFunctions.Add(ModificationFunctionSelected);
                    Images.Add(key, SmallImages.Count - 1);
                }
            }
        }

        /// <summary>
        /// Same registration as AddImage, but each appended entry is also pushed to SmallImageList
        /// and LargeImageList at once. If the plain key already exists, the call returns early, so
        /// no selected entry is added for that key either.
        /// </summary>
        private static void AddImageToLists(IImage smallImage, IImage largeImage, string key, bool addSelected = false)
        {
            if (smallImage == null || largeImage == null)
            {
                return;
            }

            key = key.ToUpper();
            if (Images.ContainsKey(key))
            {
                return;
            }

            SmallImages.Add(smallImage);
            LargeImages.Add(largeImage);
            ModificationFunctions.Add(null);
            Images.Add(key, SmallImages.Count - 1);
            SmallImageList.Images.Add(smallImage, null);
            LargeImageList.Images.Add(largeImage, null);

            if (addSelected)
            {
                key += SelectedImageKeySuffix;
                if (!Images.ContainsKey(key))
                {
                    IImage selectedSmallImage = smallImage.Copy();
                    IImage selectedLargeImage = largeImage.Copy();
                    SmallImages.Add(selectedSmallImage);
                    LargeImages.Add(selectedLargeImage);
                    ModificationFunctions.Add(ModificationFunctionSelected);
                    Images.Add(key, SmallImages.Count - 1);
                    SmallImageList.Images.Add(selectedSmallImage, ModificationFunctionSelected);
                    LargeImageList.Images.Add(selectedLargeImage, ModificationFunctionSelected);
                }
            }
        }

        /// <summary>
        /// Empties the main ImageLists together with the registry so both restart at index 0; the
        /// shell lists and the favicon cache are left as they are.
        /// </summary>
        private static void ClearImages()
        {
            LargeImageList.Images.Clear();
            SmallImageList.Images.Clear();
            SmallImages.Clear();
            LargeImages.Clear();
            ModificationFunctions.Clear();
            Images.Clear();
        }

        /// <summary>
        /// Variables in the path are expanded before the existence check, so a path containing
        /// variables is checked against the real file. Only a file whose lowercased extension
        /// equals one of the four thumbnail extensions yields a thumbnail, built with defaultWidth;
        /// any other file gives null.
        /// </summary>
        private static IImage LoadImageFromFile(string fileName, int defaultWidth)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            fileName = Kernel.VariableService.ExpandVariables(fileName);
            if (!File.Exists(fileName))
            {
                return null;
            }

            string extension = StringUtils.NullToEmpty(Path.GetExtension(fileName)).ToLower();
            if (extension == ThumbnailExtension1 || extension == ThumbnailExtension2 || extension == ThumbnailExtension3 || extension == ThumbnailExtension4)
            {
                return ImageHelper.CreateFileThumbnail(new NSImage(fileName), defaultWidth).ToIImage();
            }

            return null;
        }

        /// <summary>
        /// The selected suffix is appended before uppercasing. A miss returns the not-found index
        /// that matches the requested state, 4 or 5, and the family overloads test for both values
        /// to decide whether to retry with a generic key.
        /// </summary>
        private static int FindImageIndex(string key, bool selected)
        {
            if (selected)
            {
                key += SelectedImageKeySuffix;
            }

            key = key.ToUpper();
            if (!Images.ContainsKey(key))
            {
                return selected ? SelectedNotFoundImageIndex : NotFoundImageIndex;
            }

            return Images[key];
        }

        /// <summary>
        /// Caches one small and one large system icon per extension, keyed by the string from
        /// Path.GetExtension (dot included, empty for a name without one). If either icon cannot be
        /// produced, nothing is added and -1 is returned, so a later call tries again.
        /// </summary>
        private static int GetShellImageIndex(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return -1;
            }

            string extension = Path.GetExtension(fileName);
            if (!ShellSmallImageList.Images.ContainsKey(extension))
            {
                IImage smallIcon = GetIconFromExtension(extension, true, true);
                IImage largeIcon = GetIconFromExtension(extension, false, true);
                if (smallIcon == null || largeIcon == null)
                {
                    return -1;
                }

                // The extension is stored as the image name so that ContainsKey and IndexOfKey
                // find this entry on later calls.
                smallIcon.ImageName = extension;
                largeIcon.ImageName = extension;
                ShellSmallImageList.Images.Add(smallIcon, null);
                ShellLargeImageList.Images.Add(largeIcon, null);
            }

            return ShellSmallImageList.Images.IndexOfKey(extension);
        }

        /// <summary>
        /// Adds one entry per subtype under key, ImageKeySeparator and the subtype, each with a
        /// selected copy; subtypes whose images are null are skipped by AddImage.
        /// </summary>
        private static void AddSubTypeImages(string key, IConnectionTypeDescriptor descriptor, IEnumerable<string> connectionSubTypes)
        {
            foreach (string connectionSubType in connectionSubTypes)
            {
                string subTypeKey = key + ImageKeySeparator + connectionSubType;
                AddImage(descriptor.GetSmallImage(connectionSubType), descriptor.GetLargeImage(connectionSubType), subTypeKey, true);
            }
        }

        /// <summary>
        /// Transform attached to selected entries in ModificationFunctions and passed on to the
        /// ImageLists; plain entries carry null instead.
        /// </summary>
        private static IImage ModificationFunctionSelectedDefinition(IImage image)
        {
            return ImageHelper.ChangeColorControls(image, null, 1f, null);
        }

        /// <summary>
        /// ISvgConverterService implementation that renders SVG text into a square NSImage of the
        /// requested size.
        /// </summary>
        public class SvgConverterService : ISvgConverterService
        {
            public SvgConverterService()
            {
            }

            /// <summary>
            /// The result is read after Invoke returns, so it is set only if the delegate has run
            /// by then. The name is passed through unchanged to the SVG helper.
            /// </summary>
            public Daldevel.Drawing.Image Convert(string svgText, string name, int size)
            {
                AppKit.NSImage image = null;
                // Must call UI Thread otherwise some image are not generated properly because of threads conflict
                ThreadManager.Invoke(() =>
                {
                    image = ImageHelper.CreateImageFromSVGContent(svgText, name, new CGSize(size, size));
                });
                return image;
            }
        }
    }
}
