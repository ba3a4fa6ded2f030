namespace ExchangeAuthentication
{
    public class ExchangeOnlineDelegatePermission
    {
        public ExchangeOnlineDelegatePermission()
        {
        }

        public static string EWSAccessAsUserAll = "3b5f3d61-589b-4a3c-a359-5dd4b5ee5bd5";
        public static string MailRead = "5eb43c10-865a-4259-960a-83946678f8dd";
        public static string MailReadBasic = "12ba4c22-8bf3-4a21-8a56-a3f9a6a4e0bd";
        public static string MailReadWrite = "2e83d72d-8895-4b66-9eea-abb43449ab8b";
        public static string UserReadAll = "7b8e2a56-2e6b-4f5c-8d21-6f0c9e2b4a17";
    }
}
