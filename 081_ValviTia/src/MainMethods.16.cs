namespace ValviTia
{
    public partial class MainMethods
    {
    }
}
