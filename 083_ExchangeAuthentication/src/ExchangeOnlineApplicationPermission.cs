/*
 * Maps permission names to GUID strings held in static fields, so other code can refer to a
 * permission by field name rather than repeating the literal value. Every member is static, so
 * nothing needs an instance and no state differs between instances.
 */
namespace ExchangeAuthentication
{
    public class ExchangeOnlineApplicationPermission
    {
        /// <summary>
        /// The constructor does nothing, so creating an object gives no access beyond what the
        /// static fields already offer.
        /// </summary>
        public ExchangeOnlineApplicationPermission()
        {
        }

        public static string OrganizationReadAll = "15f260d6-f874-4366-8672-6b3658c5a09b";
        public static string MailboxMigration = "f7264778-fba9-422d-8e9e-2675a2c4b513";
        /// <summary>
        /// A field named UserReadAll also exists in another class in this namespace with a
        /// different GUID, so references must name the class to get this value.
        /// </summary>
        public static string UserReadAll = "bf24470f-10c1-436d-8d53-7b997eb473be";
        public static string UserReadBasicAll = "77e65b5a-ceae-48b3-9490-50a86a038a48";
        public static string MailboxSettingsRead = "d45fa9f8-36e5-4cd2-b601-b063c7cf9ac2";
        /// <summary>
        /// Unlike its neighbours, this field name uses underscores and lowercase, and every
        /// reference must spell it exactly that way.
        /// </summary>
        public static string full_access_as_app = "dc890d15-9560-4a4c-9b7f-a736ec74ec40";
        public static string MailSend = "b633e1c5-b582-4048-a93e-9f11b44c7e96";
        public static string CalendarsRead = "798ee544-9d2d-430c-a058-570e29e34338";
        public static string ContactsRead = "089fe4d0-434a-44c5-8827-41ba8a0b17f5";
        public static string MailRead = "810c84a8-4a9e-49e6-bf7d-12d183f40d01";
        public static string MailReadWrite = "e2a3a72e-5f79-4c64-b1b1-878b674786c9";
        public static string ContactsReadWrite = "6918b873-d17a-4dc1-b314-35f528134491";
        public static string MailboxSettingsReadWrite = "f9156939-25cd-4ba8-abfe-7fabcf003749";
        public static string TasksRead = "c1b0de0a-1de9-455d-919f-eca451053141";
        public static string TasksReadWrite = "2c6a42ca-0d4d-49ad-bc0e-21222c449a65";
        public static string CalendarsReadWriteAll = "ef54d2bf-783f-4e0f-bca1-3210c0444d99";
        public static string CalendarsReadAll = "2dfdc6dc-2fa7-4a2c-a922-dbd4f85d17be";
        public static string PlaceReadAll = "4830e04b-48ac-4de5-bbd9-8aceb58e506b";
        public static string ExchangeManageAsApp = "dc50a0fb-09a3-484d-be87-e023b12c6440";
    }
}
