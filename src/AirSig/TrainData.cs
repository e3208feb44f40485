/*
 * Keeps gesture-training statistics per integer target in serializable dictionaries. The three Inc
 * methods each add one to their own counter dictionary and return the new value. Total adds up the
 * counts from all three counters across every target. trainProgress and the two gesture flag
 * dictionaries are only held here.
 */
namespace AirSig
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	class TrainData
	{
		public Dictionary<int, float> trainProgress = new Dictionary<int, float>();
		public Dictionary<int, bool> useUserGesture = new Dictionary<int, bool>();
		public Dictionary<string, bool> usePredefinedUserGesture = new Dictionary<string, bool>();
		public Dictionary<int, long> userGestureCount = new Dictionary<int, long>();
		public Dictionary<int, long> commonGestureCount = new Dictionary<int, long>();
		public Dictionary<int, long> failedGestureCount = new Dictionary<int, long>();

		/// <summary>
		/// Starts a missing key at 1, because reading an absent key through += would throw. For
		/// example, the first call for target 3 returns 1 and the second returns 2.
		/// </summary>
		public long IncUserGestureCount(int target)
		{
			if (this.userGestureCount.ContainsKey(target))
			{
				this.userGestureCount[target] += 1L;
			}
			else
			{
				this.userGestureCount[target] = 1L;
			}
			return this.userGestureCount[target];
		}

		public long IncCommonGestureCount(int target)
		{
			if (this.commonGestureCount.ContainsKey(target))
			{
				this.commonGestureCount[target] += 1L;
			}
			else
			{
				this.commonGestureCount[target] = 1L;
			}
			return this.commonGestureCount[target];
		}

		public long IncFailedGestureCount(int target)
		{
			if (this.failedGestureCount.ContainsKey(target))
			{
				this.failedGestureCount[target] += 1L;
			}
			else
			{
				this.failedGestureCount[target] = 1L;
			}
			return this.failedGestureCount[target];
		}

		public long Total()
		{
			// Sums every entry of the user, common and failed counters; an empty dictionary adds
			// 0.
			long total = this.userGestureCount.Sum(x => x.Value);
			total += this.commonGestureCount.Sum(x => x.Value);
			total += this.failedGestureCount.Sum(x => x.Value);
			return total;
		}
	}
}
