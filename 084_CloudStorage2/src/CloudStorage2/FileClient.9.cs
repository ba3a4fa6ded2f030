namespace CloudStorage2 {
internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents
{
}
}
