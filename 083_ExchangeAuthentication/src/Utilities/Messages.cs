namespace ExchangeAuthentication.Utilities
{
    public static class Messages
    {
        public const string SetPermissions = "Impostazione dei permessi dell'applicazione";
        public const string SetRoles = "Assegnazione dei ruoli";
        public const string SetScopes = "Assegnazione degli ambiti";
    }
}
