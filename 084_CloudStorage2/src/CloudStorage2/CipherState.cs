/*
 * Holds per-direction cipher state: a cipher suite object, an encrypt flag, a level, an active
 * flag and a record sequence counter. SetEncrypt has to come before CreateEngine or Wrap, because
 * both build the suite object using the current flag. The key, IV and MAC methods only forward to
 * that object, so one of those two calls must have run first.
 */
using System.Diagnostics;

namespace CloudStorage2 {
#pragma warning disable CS0628

#pragma warning disable CS1591
    internal sealed partial class CipherState {
        public CipherSuite2 cipher = null;
        private int level = 0;

        public void SetEncrypt(bool encrypt) {
            this.encrypt = encrypt;
        }

        public void CreateEngine(int suiteId) {
            cipher = CipherSuite2.GetSuiteById(suiteId, encrypt);
        }

        public void Wrap(CipherSuite2 suite) {
            cipher = suite.CloneInitialized(encrypt);
        }

        public int GetLevel() {
            return level;
        }

        public void SetLevel(int level) {
            this.level = level;
        }

        /// <summary>
        /// Reactivates the state and restarts numbering, so the next NextSequence call returns 0.
        /// </summary>
        public void Reset() {
            active = true;
            sequence = 0;
        }

        public bool IsActive() {
            return active;
        }

        /// <summary>
        /// Returns the counter and then increments it, so successive calls give 0, 1, 2 and so on.
        /// </summary>
        public long NextSequence() {
            CipherState state = this;
            long current = sequence;
            state.sequence = current + 1;
            return current;
        }

        public void Submit(byte[] macKey) {
            cipher.SetMacKey(macKey);
        }

        public void Process(byte[] key, byte[] iv) {
            cipher.SetCipherKey(key, iv);
        }

        public void Accept(byte[] iv) {
            cipher.SetIv(iv);
        }

        public byte[] Drain() {
            return cipher.GetIv();
        }

        private bool active = false;
        private long sequence = 0;        
        private bool encrypt = true;
    }
#pragma warning restore CS1591

}
