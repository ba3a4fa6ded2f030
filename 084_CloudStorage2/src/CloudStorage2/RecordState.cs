/*
 * Holds one direction's record-layer state: the cipher suite transform, an epoch, and a per-record
 * sequence number that restarts at zero on Activate.
 */
namespace CloudStorage2
{
  internal sealed class RecordState
  {
    private bool active = false;
    private long sequenceNumber = 0L;
    private bool enabled = true;
    public CipherSuite Transform;
    private int epoch;

    public void SetEnabled(bool value)
    {
      enabled = value;
    }

    public void CreateTransform(int suiteId)
    {
      // The enabled flag is passed on when the transform is created or copied, so SetEnabled must
      // come first to take effect.
      Transform = CipherSuite.FindSuiteById(suiteId, enabled);
    }

    public void ReplaceTransform(CipherSuite suite)
    {
      Transform = suite.Copy(enabled);
    }

    public int GetEpoch()
    {
      return epoch;
    }

    public void SetEpoch(int value)
    {
      epoch = value;
    }

    public void Activate()
    {
      active = true;
      sequenceNumber = 0L;
    }

    public bool IsActive()
    {
      return active;
    }

    public long NextSequenceNumber()
    {
      // This is a post-increment, so the first call after Activate returns 0, then 1, then 2.
      return sequenceNumber++;
    }

    public void ProcessPayload(byte[] macKey)
    {
      // These key setters use Transform, which must already exist through CreateTransform or
      // ReplaceTransform.
      Transform.SetMacKey(macKey);
    }

    public void ProcessWithHeader(byte[] key, byte[] iv)
    {
      Transform.InitializeCipher(key, iv);
    }

    public void SetKeyMaterial(byte[] iv)
    {
      Transform.SetIvBuffer(iv);
    }

    public byte[] GetKeyMaterial()
    {
      return Transform.GetIvBuffer();
    }
  }
}
