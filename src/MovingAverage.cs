using System.Collections.Generic;

namespace SSR_Device
{
    /// <summary>
    /// Average over the last values added, at most size of them; 0 before the first.
    /// </summary>
    public class MovingAverage
    {
        private readonly int mSize;
        private readonly Queue<decimal> mValues = new Queue<decimal>();
        private decimal mSum = 0;

        public MovingAverage(int size)
        {
            mSize = size;
        }

        public void AddValue(decimal value)
        {
            mValues.Enqueue(value);
            mSum += value;
            if (mValues.Count > mSize) mSum -= mValues.Dequeue();
        }

        public decimal Average
        {
            get { return mValues.Count == 0 ? 0 : mSum / mValues.Count; }
        }
    }
}
