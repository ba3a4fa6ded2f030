namespace ExchangeAuthentication
{
    public class MicrosoftGraphDelegatePermission
    {
        public MicrosoftGraphDelegatePermission() {
        }
        public static string DirectoryReadAll = "06da0dbc-49e2-44d2-8312-53f166ab848a";
        public static string GroupReadWriteAll = "4e46008b-f24c-477d-8fff-7bb4ec7aafe0";
        public static string GroupMemberReadWriteAll = "f81125ac-d3b7-4573-a3b2-7099cc39df9e";
        public static string offline_access = "7427e0e9-2fba-42fe-b0c0-848c9e6a8182";
        public static string MailRead = "570282fd-fa5c-430d-a7fd-fc8dc98a9dca";
        public static string MailReadBasic = "a4b8392a-d8d1-4954-a029-8e668a39a170";
        public static string MailReadWrite = "024d486e-b451-40bb-833d-3e66d98c5c73";
        public static string ChannelMessageReadAll = "767156cb-16ae-4d10-8f8b-41b657c8c8c8";
        public static string ChannelMessageSend = "ebf0f66e-9fb1-49e4-a278-222f76911cf4";
        public static string ChannelMessageEdit = "2b61aa8a-6d36-4b2f-ac7b-f29867937c53";
        public static string ChannelMemberReadWriteAll = "0c3e411a-ce45-4cd1-8f30-f99a3efa7b11";
        public static string TeamCreate = "7825d5d6-6049-4ce7-bdf6-3b8d53f4bcd0";
        public static string TeamMemberReadWriteAll = "4a06efd2-f825-4e34-813e-82a57b03d1ee";
        public static string TeamMemberReadWriteNonOwnerRoleAll = "2104a4db-3a2f-4ea0-9dba-143d457dc666";
        public static string TeamReadBasicAll = "485be79e-c497-4b35-9400-0e3fa7f2a5d4";
        public static string ChatCreate = "38826093-1258-4dea-98f0-00003be2b8d0";
        public static string ChatReadWrite = "9ff7295e-131b-4d94-90e1-69fde507ac11";
        public static string ChatMessageRead = "cdcdac3a-fd45-410d-83ef-554db620e5c7";
        public static string ChatMessageSend = "116b7235-7cc6-461e-b163-8e55691d839e";
        public static string ChatMemberReadWrite = "dea13482-7ea6-488f-8b98-eb5bbecf033d";
    }
}
