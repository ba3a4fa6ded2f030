namespace ValteMex.VIM.Common.Enums
{

    // Defines a VIM View type
    public enum ViewType
    {
        // Management Summary
        Summary = 0,
        // vCenter/ESX Servers Management
        vCenter,
        // DataCenter Management
        DataCenter,
        // Cluster Management
        Cluster,
        // Host Management
        Host,
        // Guest Management
        Guest,
        // For something not VIM related
        NotVIMObject,
        VManDatastore,
    }

}
