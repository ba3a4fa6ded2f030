#region Using directives


#endregion
namespace ValviTia

{
    public class Win32_ConstantsAndEnums
    {
        /// <summary>
        /// Values match the WMI disk Capabilities codes, 0 to 11; the descriptions are stored
        /// separately as text.
        /// </summary>
        public enum Capabilitity
        {
            Unknown = 0,
            Other = 1,
            SequentialAccess = 2,
            RandomAccess = 3,
            SupportsWriting = 4,
            Encryption = 5,
            Compression = 6,
            SupportsRemoveableMedia = 7,
            ManualCleaning = 8,
            AutomaticCleaning = 9,
            SMARTNotification = 10,
            SupportsDualSidedMedia = 11
            
        }
    }
}
