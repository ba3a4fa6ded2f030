namespace CloudStorage2 {
/// <summary>The newer generation's names for the extension's critical flag.</summary>
internal sealed partial class Envelope {
	public bool IsEnabled() { return IsFlagged(); }
	public void SetEnabled(bool critical) { SetFlagged(critical); }
}
}
