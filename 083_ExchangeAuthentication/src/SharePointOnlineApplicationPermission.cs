/*
 * Maps permission names to GUID strings in static fields, in the same layout as the sibling
 * permission class but with its own values.
 */
namespace ExchangeAuthentication
{
    public class SharePointOnlineApplicationPermission
    {
        public SharePointOnlineApplicationPermission()
        {
        }

        public static string SitesSelected = "20d37865-089c-4dee-8c41-6967602d4ac8";
        /// <summary>
        /// This UserReadAll holds a different GUID from the field of the same name in the other
        /// permission class, so the class name decides which value a reference yields.
        /// </summary>
        public static string UserReadAll = "df021288-bdef-4463-88db-98f22de89214";
        public static string UserReadWriteAll = "741f803b-c850-494e-b5df-cde7c675a1ca";
        public static string TermStoreReadWriteAll = "c8e3537c-ec53-43b9-bed3-b2bd3617ae97";
        public static string TermStoreReadAll = "2a8d57a5-4090-4a41-bf1c-3c621d2ccad3";
        public static string SitesManageAll = "9bff6588-13f2-4c48-bbf2-ddab62256b36";
        public static string SitesFullControlAll = "678536fe-1083-478a-9c59-b99265e6b0d3";
        public static string SitesReadAll = "d13f72ca-a275-4b96-b789-48ebcc4da984";
        public static string SitesReadWriteAll = "fbcd29d2-fcca-4405-aded-518d457caae4";
    }
}
