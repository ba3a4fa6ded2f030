namespace CloudStorage2
{
    /// <summary>The newer generation's SqrtSequence: lower, lower + step, ... up to upper, one per Next(); null after the last.</summary>
    internal sealed class SquareRootCandidates
    {
        private BigNumber3 next;
        private readonly BigNumber3 upper;
        private readonly BigNumber3 step;

        public SquareRootCandidates(BigNumber3 lower, BigNumber3 upper, BigNumber3 step)
        {
            next = lower;
            this.upper = upper;
            this.step = step;
        }

        public BigNumber3 Next()
        {
            if (next == null || next.CompareTo(upper) > 0) return null;
            BigNumber3 current = next;
            next = next.Add(step);
            return current;
        }
    }
}
