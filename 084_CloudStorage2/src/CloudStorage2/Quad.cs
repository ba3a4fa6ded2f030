/*
 * Bundles four labels, each in a separate TextBuilder3, with an int priority and a long duration.
 * Callers fill it through the six-argument constructor or the setters and read it back through the
 * getters, which return each label as a string. ResetQuad restores the empty state and also backs
 * the parameterless constructor, and Clone rebuilds an independent copy.
 */
namespace CloudStorage2
{
    internal sealed class Quad : System.ICloneable
    {
        private int priority;
        /// <summary>
        /// Held as long rather than int, so it takes values past the int range; ResetQuad sets it
        /// to 0.
        /// </summary>
        private long duration;
        private TextBuilder3 labelOne = new TextBuilder3();
        private TextBuilder3 labelTwo = new TextBuilder3();
        private TextBuilder3 labelThree = new TextBuilder3();
        private TextBuilder3 labelFour = new TextBuilder3();
        /// <summary>
        /// Parameters map by position: first to labelOne through fourth to labelFour, then priority
        /// and duration; no value is checked or adjusted.
        /// </summary>
        public Quad(string first, string second, string third, string fourth, int priorityValue, long durationValue)
        {
            labelOne.SetTo(first);
            labelTwo.SetTo(second);
            this.labelThree.SetTo(third);
            labelFour.SetTo(fourth);
            this.priority = priorityValue;
            duration = durationValue;
        }
        public Quad()
        {
            this.ResetQuad();
        }
        public void ResetQuad()
        {
            labelOne.Reset();
            labelTwo.Reset();
            this.labelThree.Reset();
            labelFour.Reset();
            this.priority = 0;
            duration = 0;
        }
        public string GetLabelOne()
        {
            return labelOne.AsString();
        }
        public string GetLabelTwo()
        {
            return labelTwo.AsString();
        }
        public string GetLabelThree()
        {
            return this.labelThree.AsString();
        }
        public string GetLabelFour()
        {
            return labelFour.AsString();
        }
        public int GetPriority()
        {
            return this.priority;
        }
        public long GetDuration()
        {
            return duration;
        }
        public void SetLabelOne(string value)
        {
            labelOne.SetTo(value);
        }
        public void SetLabelTwo(string value)
        {
            labelTwo.SetTo(value);
        }
        public void SetLabelThree(string value)
        {
            this.labelThree.SetTo(value);
        }
        public void SetLabelFour(string value)
        {
            labelFour.SetTo(value);
        }
        public void SetPriority(int value)
        {
            this.priority = value;
        }
        public void SetDuration(long value)
        {
            duration = value;
        }
        /// <summary>
        /// The clone passes values in constructor order, so reordering the constructor parameters
        /// requires changing this call too; the copy owns fresh builders.
        /// </summary>
        public object Clone()
        {
            return new Quad(labelOne.AsString(), labelTwo.AsString(), this.labelThree.AsString(), labelFour.AsString(), this.priority, duration);
        }
    }
}
