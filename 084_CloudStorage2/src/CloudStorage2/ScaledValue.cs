/*
 * Adds an integer factor, starting at 1, to NumericBase. Each combine method either passes the
 * other value to J or multiplies the factor by u of it, and ToString formats through BigNumber4.
 */
namespace CloudStorage2 {
internal sealed class ScaledValue : NumericBase {
    internal ScaledValue() {
    }

    internal ScaledValue(int a) : base(a) {
    }

    internal void CombineWith(ScaledValue a) {
      if (factor == a.factor) {
          this.J(a);
      } else {
          factor *= u(a);
      }
    }

    internal void CombineWithBase(NumericBase a) {
      if (factor == 1) {
          this.J(a);
      } else {
          factor *= u(a);
      }
    }

    /// <summary>
    /// Reverses the test in CombineWith: equal factors multiply, while unequal ones go to J.
    /// </summary>
    internal void CombineWithReversed(ScaledValue a) {
      if (factor == a.factor) {
          factor *= u(a);
      } else {
          this.J(a);
      }
    }

    public override string ToString() {
      BigNumber4 a = new BigNumber4(this, factor);
      return a.ToString();
    }

    internal int factor = 1;
}
}
