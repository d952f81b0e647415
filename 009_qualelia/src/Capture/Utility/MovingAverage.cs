/*
 * Keeps the mean of the latest numValues inputs, updating a running sum instead of re-adding the
 * window.
 */
using System.Collections.Generic;

namespace qualelia.Capture.Utility
{
	public class MovingAverage
	{
		private readonly Queue<double> queue = new Queue<double>();
		private readonly int numValues;
		private double sum;

		public MovingAverage(int numValues)
		{
			this.numValues = numValues;
			queue.Enqueue(0d);
		}

		public double AverageValue { get; private set; }

		public void AddValue(double newValue)
		{
			sum += newValue;
			queue.Enqueue(newValue);
			// Beyond numValues entries, the oldest one leaves both queue and sum.
			if (queue.Count > numValues)
				sum -= queue.Dequeue();
			AverageValue = sum / queue.Count;
		}
	}
}
