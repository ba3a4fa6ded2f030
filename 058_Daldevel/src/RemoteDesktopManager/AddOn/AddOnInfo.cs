/*
 * Holds the catalogue record for one add-on, shaped both for XmlSerializer and for data binding.
 * Each serialized string and bool carries a DefaultValue that matches what the constructor
 * assigns. That matters because XmlSerializer does not write a member equal to its DefaultValue
 * and does not set it on load, so the constructor value is what comes back. Every property with a
 * backing-field setter reports changes through NotifyPropertyChanged. InstalledVersion and Status
 * are plain auto-properties that raise nothing and, like the image objects, OwnerID and
 * LastVersionDateStr, stay out of the XML. The icon objects are decoded on first read from the
 * serialized byte arrays and kept in fields.
 */
namespace RemoteDesktopManager.AddOn
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.Graphics;
    using Daldevel.RemoteDesktopManager.Managers;

    public class AddOnInfo : INotifyPropertyChanged
    {
        private Guid addOnID;
        private string author;
        private string applicationTag;
        private string authorEmail;
        private bool autoInstall;
        private string binairiesUrl;
        private string changeHistory;
        private string description;
        private string languageID;
        private string fileName;
        /// <summary>
        /// Filled by the ImageLarge getter the first time it finds this field null.
        /// </summary>
        private IImage imageLarge;
        private byte[] imageLargeBytes;
        private string imageLargeUrl;
        private IImage imageSmall;
        private byte[] imageSmallBytes;
        private string imageSmallUrl;
        private bool isEnterpriseOnly;
        private string lastVersion;
        private DateTime lastVersionDate;
        private string lastVersionDescription;
        private string name;
        private Guid ownerID;
        private string sourcesUrl;
        private string supportUrl;
        private AddOnType type;
        private AddOnVersionStatus versionStatus;
        private string webSiteUrl;

        /// <summary>
        /// Fields not assigned here keep their CLR defaults: AddOnID and OwnerID are empty Guids,
        /// Type is Unknown, VersionStatus is Default, LastVersionDate is DateTime.MinValue and both
        /// image byte arrays are null.
        /// </summary>
        public AddOnInfo()
        {
            this.binairiesUrl = string.Empty;
            this.author = string.Empty;
            // True matches DefaultValue(true) on AutoInstall, so an XML entry with no AutoInstall
            // element loads as auto-installing, while false is written out explicitly.
            this.autoInstall = true;
            this.isEnterpriseOnly = false;
            this.applicationTag = string.Empty;
            this.authorEmail = string.Empty;
            this.supportUrl = string.Empty;
            this.description = string.Empty;
            this.fileName = string.Empty;
            this.lastVersion = string.Empty;
            this.lastVersionDescription = string.Empty;
            this.changeHistory = string.Empty;
            // LanguageID starts at its DefaultValue of "EN", so an omitted element loads as "EN".
            this.languageID = "EN";
            // InstalledVersion is XmlIgnore, so a freshly deserialized record holds this empty
            // string until other code sets it.
            this.InstalledVersion = string.Empty;
            this.name = string.Empty;
            this.sourcesUrl = string.Empty;
            this.webSiteUrl = string.Empty;
            this.imageLargeUrl = string.Empty;
            this.imageSmallUrl = string.Empty;
        }

        /// <summary>
        /// Raised with the literal name passed to NotifyPropertyChanged; setting ImageLargeBytes or
        /// ImageSmallBytes raises it twice, once for the bytes and once for the decoded image.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Status holds this enum and is XmlIgnore, so these values are never written to the XML.
        /// </summary>
        public enum AddOnStatus
        {
            Unknown,
            Available,
            Installed,
            Outdated,
            Uninstalled
        }

        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming a member breaks loading of XML
        /// that already holds the old name, while the pinned numbers only matter to code that casts
        /// them.
        /// </summary>
        public enum AddOnType
        {
            Unknown = 0,
            SessionAddOn = 1,
            VpnAddOn = 2,
            ImportAddOn = 3,
            SessionToolAddOn = 4,
            ApplicationToolAddOn = 5,
            DatasourceAddOn = 6,
            DataEntryAddOn = 7,
            CustomAddOn = 8,
            LanguageAddOn = 9
        }


        /// <summary>
        /// VersionStatus has no DefaultValue, so it is always written; Default (0) is what it reads
        /// when never set or when the element is absent on load.
        /// </summary>
        public enum AddOnVersionStatus
        {
            Default = 0,
            New = 1,
            Updated = 2
        }

        public Guid AddOnID
        {
            get
            {
                return this.addOnID;
            }

            set
            {
                this.addOnID = value;
                this.NotifyPropertyChanged("AddOnID");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string ApplicationTag
        {
            get
            {
                return this.applicationTag;
            }
            set
            {
                this.applicationTag = value;
                NotifyPropertyChanged("ApplicationTag");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string Author
        {
            get
            {
                return this.author;
            }

            set
            {
                this.author = value;
                this.NotifyPropertyChanged("Author");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string AuthorEmail
        {
            get
            {
                return this.authorEmail;
            }

            set
            {
                this.authorEmail = value;
                this.NotifyPropertyChanged("AuthorEmail");
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool AutoInstall
        {
            get
            {
                return this.autoInstall;
            }

            set
            {
                this.autoInstall = value;
                this.NotifyPropertyChanged("AutoInstall");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string BinairiesUrl
        {
            get
            {
                return this.binairiesUrl;
            }

            set
            {
                this.binairiesUrl = value;
                this.NotifyPropertyChanged("BinairiesUrl");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
                this.NotifyPropertyChanged("Description");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string ChangeHistory
        {
            get
            {
                return this.changeHistory;
            }

            set
            {
                this.changeHistory = value;
                this.NotifyPropertyChanged("ChangeHistory");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
                this.NotifyPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Read-only and XmlIgnore; the first read decodes ImageLargeBytes through ImageManager and
        /// stores the result, and once a non-null image is stored later reads return it without
        /// decoding again.
        /// </summary>
        [XmlIgnore]
        public IImage ImageLarge
        {
            get
            {
                if (this.imageLarge == null)
                {
                    this.imageLarge = ImageManager.GetImageFromImageBytes(this.ImageLargeBytes, 32);
                }

                return this.imageLarge;
            }
        }

        /// <summary>
        /// Written by XmlSerializer as base64 text; the setter also raises a change for ImageLarge
        /// because that image is derived from these bytes.
        /// </summary>
        public byte[] ImageLargeBytes
        {
            get
            {
                return this.imageLargeBytes;
            }

            set
            {
                this.imageLargeBytes = value;
                this.NotifyPropertyChanged("ImageLargeBytes");
                this.NotifyPropertyChanged("ImageLarge");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string ImageLargeUrl
        {
            get
            {
                return this.imageLargeUrl;
            }
            set
            {
                this.imageLargeUrl = value;
                this.NotifyPropertyChanged("ImageLargeUrl");
            }
        }

        /// <summary>
        /// Same lazy decode and caching as ImageLarge, from ImageSmallBytes, passing 16 where
        /// ImageLarge passes 32.
        /// </summary>
        [XmlIgnore]
        public IImage ImageSmall
        {
            get
            {
                if (this.imageSmall == null)
                {
                    this.imageSmall = ImageManager.GetImageFromImageBytes(this.ImageSmallBytes, 16);
                }

                return this.imageSmall;
            }
        }

        /// <summary>
        /// The setter raises ImageSmall as well as ImageSmallBytes for bindings that show the
        /// decoded icon.
        /// </summary>
        public byte[] ImageSmallBytes
        {
            get
            {
                return this.imageSmallBytes;
            }

            set
            {
                this.imageSmallBytes = value;
                this.NotifyPropertyChanged("ImageSmallBytes");
                this.NotifyPropertyChanged("ImageSmall");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string ImageSmallUrl
        {
            get
            {
                return this.imageSmallUrl;
            }
            set
            {
                this.imageSmallUrl = value;
                this.NotifyPropertyChanged("ImageSmallUrl");
            }
        }

        /// <summary>
        /// Runtime-only: not serialized and raises no PropertyChanged, so bound views are not told
        /// when it changes.
        /// </summary>
        [XmlIgnore]
        public string InstalledVersion { get; set; }

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsEnterpriseOnly
        {
            get
            {
                return this.isEnterpriseOnly;
            }

            set
            {
                this.isEnterpriseOnly = value;
                this.NotifyPropertyChanged("IsEnterpriseOnly");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("EN")]
        public string LanguageID
        {
            get
            {
                return this.languageID;
            }

            set
            {
                this.languageID = value;
                this.NotifyPropertyChanged("LanguageID");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string LastVersion
        {
            get
            {
                return this.lastVersion;
            }
            set
            {
                this.lastVersion = value;
                this.NotifyPropertyChanged("LastVersion");
            }
        }

        /// <summary>
        /// No DefaultValue and not ignored, so XmlSerializer always writes it, as DateTime.MinValue
        /// if it was never set.
        /// </summary>
        public DateTime LastVersionDate
        {
            get
            {
                return this.lastVersionDate;
            }

            set
            {
                this.lastVersionDate = value;
                this.NotifyPropertyChanged("LastVersionDate");
            }
        }

        /// <summary>
        /// Formatted with the current culture's short date pattern, so the same record can read
        /// differently on different machines. It is not serialized, and no change event names it,
        /// even when LastVersionDate changes.
        /// </summary>
        [XmlIgnore]
        public string LastVersionDateStr
        {
            get
            {
                return this.lastVersionDate.ToShortDateString();
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string LastVersionDescription
        {
            get
            {
                return this.lastVersionDescription;
            }

            set
            {
                this.lastVersionDescription = value;
                this.NotifyPropertyChanged("LastVersionDescription");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
                this.NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// XmlIgnore, so unlike AddOnID it is lost on a serialize and deserialize round trip,
        /// although its setter still raises PropertyChanged.
        /// </summary>
        [XmlIgnore]
        public Guid OwnerID
        {
            get
            {
                return this.ownerID;
            }

            set
            {
                this.ownerID = value;
                this.NotifyPropertyChanged("OwnerID");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string SourcesUrl
        {
            get
            {
                return this.sourcesUrl;
            }
            set
            {
                this.sourcesUrl = value;
                this.NotifyPropertyChanged("SourcesUrl");
            }
        }

        /// <summary>
        /// Not serialized and raises no PropertyChanged, so every loaded record starts at Unknown
        /// until it is set.
        /// </summary>
        [XmlIgnore]
        public AddOnStatus Status { get; set; }

        public string StatusDescription
        {
            get
            {
                return string.Empty;
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string SupportUrl
        {
            get
            {
                return this.supportUrl;
            }
            set
            {
                this.supportUrl = value;
                this.NotifyPropertyChanged("SupportUrl");
            }
        }

        /// <summary>
        /// Trims Name, removes every space and appends a suffix: a Name of " Secure CRT " gives
        /// "SecureCRTInstallPage". Only the space character is removed, so tabs inside the name
        /// stay. Reading it throws if Name was set to null. As a getter-only property it is not
        /// written by XmlSerializer.
        /// </summary>
        public string TrackPageView
        {
            get
            {
                return this.Name.Trim().Replace(" ", string.Empty) + "InstallPage";
            }
        }

        public AddOnType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
                this.NotifyPropertyChanged("Type");
            }
        }

        public string TypeDescription
        {
            get
            {
                return string.Empty;
            }
        }

        public AddOnVersionStatus VersionStatus
        {
            get
            {
                return this.versionStatus;
            }

            set
            {
                this.versionStatus = value;
                this.NotifyPropertyChanged("VersionStatus");
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string WebSiteUrl
        {
            get
            {
                return this.webSiteUrl;
            }
            set
            {
                this.webSiteUrl = value;
                this.NotifyPropertyChanged("WebSiteUrl");
            }
        }

        /// <summary>
        /// Protected so derived classes can raise changes for their own properties, and does
        /// nothing while no handler is attached. Callers pass the name as a string literal, so it
        /// must match the property name exactly for bindings to react.
        /// </summary>
        protected void NotifyPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
