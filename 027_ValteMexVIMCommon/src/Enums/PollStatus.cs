namespace ValteMex.VIM.Common.Enums
{
    //the list of statuses indicating that poll is finished
    public enum PollStatus
    {
        Success = 1,
        Error = 2
    }
}
