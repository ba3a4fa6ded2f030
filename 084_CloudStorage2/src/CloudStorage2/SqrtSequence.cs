namespace CloudStorage2
{
    /// <summary>The numbers lower, lower + step, ... up to upper, one per Next(); null after the last.</summary>
    internal sealed class SqrtSequence
    {
        private BigNumber4 next;
        private readonly BigNumber4 upper;
        private readonly BigNumber4 step;

        public SqrtSequence(BigNumber4 lower, BigNumber4 upper, BigNumber4 step)
        {
            next = lower;
            this.upper = upper;
            this.step = step;
        }

        public BigNumber4 Next()
        {
            if (next == null || next.CompareTo(upper) > 0) return null;
            BigNumber4 current = next;
            next = next.Add(step);
            return current;
        }
    }
}
