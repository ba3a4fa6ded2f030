/*
 * Holds a named byte payload with one boolean flag, read and changed through getters and setters,
 * and duplicated by Clone.
 */
namespace CloudStorage2 {
internal sealed partial class Envelope : CloneableBase {
	// Construction
	public Envelope() { }
	public Envelope(string tag, byte[] value, bool signed) { this.tag = tag; this.value = value; this.signed = signed; }

	private string tag = "";
	private byte[] value = new byte[0];
	private bool signed = false;
	public string GetName()  { return this.tag; }
	public byte[] GetData()  { return value; }
	public bool IsFlagged() { return signed; }
	public void SetData(byte[] value) { this.value = StringUtil.CopyBytes(value); }
	public void SetFlagged(bool signed) { this.signed = signed; }
	public void SetName(string tag) { this.tag = tag; }

	/// <summary>
	/// MemberwiseClone is shallow, so the clone and the original share one value array until
	/// SetData replaces it on either object.
	/// </summary>
	public override object Clone() { return this.MemberwiseClone(); }
}
}
