/*
 * Hands out integer ids from one shared registry, each id tied to its own lock object. Callers
 * Register to get an id, fetch the object with GetLocker, and Unregister when done. Every read or
 * change of the dictionary happens inside a CLock on regLock.
 */
using qualelia.Capture.Utility;
using System.Collections.Generic;

namespace qualelia.Capture.Encoders
{
	internal class LockerProvider
	{
		private static LockerProvider singleton = new LockerProvider();

		private object regLock;

		private System.Collections.Generic.Dictionary<int, object> lockObjects;

		public static int Register()
		{
			int id;
			LockerProvider instance = Instance;
			using (CLock cLock = new CLock(instance.regLock))
			{
				// Ids start at 1 and the smallest free one is taken, so freed ids are reused. With
				// 1, 2 and 3 registered and 2 unregistered, the next Register returns 2.
				id = 0;
				while (true)
				{
					id = id + 1;
					if (!instance.lockObjects.ContainsKey(id))
					{
						break;
					}
				}
				instance.lockObjects[id] = new object();
			}
			return id;
		}

		public static void Unregister(int lockId)
		{
			LockerProvider instance = Instance;
			using (CLock cLock = new CLock(instance.regLock))
			{
				instance.lockObjects.Remove(lockId);
			}
		}

		public static object GetLocker(int lockId)
		{
			LockerProvider instance = Instance;
			object value;
			using (CLock cLock = new CLock(instance.regLock))
			{
				// An unknown or already unregistered id yields null.
				value = null;
				instance.lockObjects.TryGetValue(lockId, out value);
			}
			return value;
		}

		private static LockerProvider Instance
		{
			get
			{
				if (singleton == null)
				{
					singleton = new LockerProvider();
				}
				return singleton;
			}
		}

		private LockerProvider()
		{
			regLock = new object();
			lockObjects = new System.Collections.Generic.Dictionary<int, object>();
		}
	}
}
