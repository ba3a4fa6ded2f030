namespace dradaria.agent.UpdateClient.ServerHealActions
{
    /// <summary>
    /// Server heal actions
    /// </summary>
    enum HealActions
    {
        NONE,
        RESTART
    }
}
