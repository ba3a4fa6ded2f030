namespace ExchangeAuthentication
{
    public class SharePointOnlineDelegatePermission
    {
        public SharePointOnlineDelegatePermission()
        {
        }

        public static string AllSitesFullControl = "56680e0d-d2a3-4ae1-80d8-3c4f2100e3d0";
        public static string AllSitesManage = "b3f70a70-8a4b-4f95-9573-d71c496a53f4";
        public static string MyFilesRead = "dd2c8d78-58e1-46d7-82dd-34d411282686";
        public static string MyFilesWrite = "2cfdc887-d7b4-4798-9b33-3d98d6b95dd2";
        public static string SitesSearchAll = "1002502a-9a71-4426-8551-69ab83452fab";
        public static string UserReadWriteAll = "0cea5a30-f6f8-42b5-87a0-84cc26822e02";
    }
}
