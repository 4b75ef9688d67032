/*
 * Caches byte blocks in two separate stores, both built on first write by EnsureInitialized from
 * the ColorSettings values. The first is a fixed array of CacheSlot objects, guarded by syncRoot:
 * Store reuses the slot with the oldest ayv, and slotsByKey maps each ayt key to its slot. The
 * second, guarded by entriesLock, maps keys to weak references of CacheEntry objects, while a ring
 * of strong references keeps recently used entries from being collected. Reads from either store
 * return false until something has been written.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed partial class BlockCache
{
	private CacheSlot[] slots;
	private Dictionary<int, CacheSlot> slotsByKey;
	/// <summary>
	/// Volatile, so the unlocked reads in EnsureInitialized, TryGetSlot and TryGet see true only
	/// after the fields assigned before it under the lock.
	/// </summary>
	private volatile bool initialized;
	private ColorSettings settings;
	private Dictionary<int, WeakReference> entries;
	private object entriesLock;
	private int pruneThreshold;
	private object[] recentEntries;
	private int recentIndex;
	private readonly object syncRoot = new object();

	public BlockCache(ColorSettings settings)
	{
		this.settings = settings;
	}

	private void EnsureInitialized()
	{
		if (this.initialized)
		{
			return;
		}
		object lockObject = this.syncRoot;
		Monitor.Enter(lockObject);
		try
		{
			// Checked again under the lock, so threads that race past the first check build the
			// stores only once.
			if (this.initialized)
			{
				return;
			}
			this.slots = new CacheSlot[this.settings.Height()];
			for (int index = 0; index < this.settings.Height(); index++)
			{
				this.slots[index] = new CacheSlot();
			}
			this.slotsByKey = new Dictionary<int, CacheSlot>();
			this.entries = new Dictionary<int, WeakReference>();
			this.entriesLock = new object();
			this.pruneThreshold = this.settings.Depth();
			this.recentEntries = new object[this.settings.Spacing()];
			this.initialized = true;
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
	}

	public void Store(CacheSlot slot)
	{
		this.EnsureInitialized();
		CacheSlot target;
		int index;
		object lockObject = this.syncRoot;
		Monitor.Enter(lockObject);
		try
		{
			// For a key already held, only its timestamp is replaced and its bytes are not copied
			// again.
			if (this.slotsByKey.TryGetValue(slot.ayt, out target) && target != null)
			{
				target.ayv = slot.ayv;
				return;
			}
			// Picks the slot with the smallest ayv. The comparison is strict, so a tie goes to the
			// lowest index.
			int oldest = 0;
			DateTime oldestTime = this.slots[0].ayv;
			for (index = 1; index < this.settings.Height(); index++)
			{
				if (this.slots[index].ayv < oldestTime)
				{
					oldest = index;
					oldestTime = this.slots[index].ayv;
				}
			}
			target = this.slots[oldest];
			if (target.ays == null)
			{
				target.ays = new byte[this.settings.Opacity()];
			}
			else
			{
				// An evicted key stays mapped to null. RemoveEmptySlots drops these once the map
				// holds more than twice settings.Height() keys, for example more than 8 keys when
				// Height is 4.
				this.slotsByKey[target.ayt] = null;
			}
			this.CopySlot(slot, target);
			this.slotsByKey[target.ayt] = target;
			if (this.slotsByKey.Count > this.settings.Height() * 2)
			{
				this.RemoveEmptySlots();
			}
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
	}

	private void RemoveEmptySlots()
	{
		Dictionary<int, CacheSlot> map = this.slotsByKey;
		List<int> emptyKeys = new List<int>();
		foreach (KeyValuePair<int, CacheSlot> pair in map)
		{
			if (pair.Value == null)
			{
				emptyKeys.Add(pair.Key);
			}
		}
		foreach (int key in emptyKeys)
		{
			map.Remove(key);
		}
	}

	/// <summary>
	/// On a hit, copies the cached fields and settings.Opacity() bytes into the caller's slot,
	/// whose ays buffer must already hold that many bytes. The hit also stamps the cached slot with
	/// the current time, which pushes it last in line for eviction.
	/// </summary>
	public bool TryGetSlot(int key, ref CacheSlot slot)
	{
		if (!this.initialized)
		{
			return false;
		}
		object lockObject = this.syncRoot;
		Monitor.Enter(lockObject);
		try
		{
			CacheSlot found;
			if (this.slotsByKey.TryGetValue(key, out found) && found != null)
			{
				this.CopySlot(found, slot);
				return true;
			}
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
		return false;
	}

	private void CopySlot(CacheSlot source, CacheSlot target)
	{
		source.ayv = DateTime.UtcNow;
		target.ayt = source.ayt;
		target.ayu = source.ayu;
		target.ayv = source.ayv;
		Buffer.BlockCopy(source.ays, 0, target.ays, 0, this.settings.Opacity());
	}

	/// <summary>
	/// Adds entry to the ring unless it is already there, overwriting the next position in turn.
	/// With three positions, writes go to 0, 1, 2 and then back to 0.
	/// </summary>
	private void KeepAlive(object entry)
	{
		for (int index = 0; index < this.recentEntries.Length; index++)
		{
			if (this.recentEntries[index] == entry)
			{
				return;
			}
		}
		this.recentEntries[this.recentIndex] = entry;
		this.recentIndex++;
		if (this.recentIndex == this.recentEntries.Length)
		{
			this.recentIndex = 0;
		}
	}

	private void PruneDeadEntries()
	{
		// Runs only when a new key is added. After the rebuild, the threshold is twice the number
		// of survivors but at least 10, so 7 survivors give 14 and 3 give 10.
		if (this.entries.Count >= this.pruneThreshold)
		{
			Dictionary<int, WeakReference> alive = new Dictionary<int, WeakReference>();
			foreach (KeyValuePair<int, WeakReference> pair in this.entries)
			{
				if (pair.Value.IsAlive)
				{
					alive.Add(pair.Key, pair.Value);
				}
			}
			this.entries = alive;
			this.pruneThreshold = Math.Max(alive.Count * 2, 10);
		}
	}

	public void Put(int key, byte[] buffer, int offset, int count, bool complete)
	{
		this.EnsureInitialized();
		object lockObject = this.entriesLock;
		Monitor.Enter(lockObject);
		try
		{
			WeakReference reference;
			CacheEntry entry = null;
			if (this.entries.TryGetValue(key, out reference))
			{
				entry = reference.Target as CacheEntry;
			}
			// A live entry receives the new data only when count exceeds its current data length.
			// A key whose entry was collected gets a new entry instead.
			if (entry != null)
			{
				if (entry.data.Length < count)
				{
					entry.jr(buffer, offset, count, complete);
				}
			}
			else
			{
				this.PruneDeadEntries();
				entry = new CacheEntry(buffer, offset, count, complete);
				this.entries[key] = new WeakReference(entry);
			}
			this.KeepAlive(entry);
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
	}

	public bool TryGet(int key, byte[] buffer, int offset, int count, out int copied)
	{
		copied = 0;
		if (!this.initialized)
		{
			return false;
		}
		CacheEntry entry;
		bool found;
		object lockObject = this.entriesLock;
		Monitor.Enter(lockObject);
		try
		{
			WeakReference reference;
			int available;
			if (!this.entries.TryGetValue(key, out reference))
			{
				found = false;
			}
			else
			{
				entry = reference.Target as CacheEntry;
				if (entry == null)
				{
					found = false;
				}
				else
				{
					// Copies count bytes when that many are stored. If fewer are stored, it copies
					// them all only when complete is set: 100 stored bytes against a request of
					// 150 give copied = 100 if complete, and false otherwise.
					available = entry.data.Length;
					copied = count;
					if (available < count)
					{
						if (!entry.complete)
						{
							return false;
						}
						copied = available;
					}
					Buffer.BlockCopy(entry.data, 0, buffer, offset, copied);
					this.KeepAlive(entry);
					found = true;
				}
			}
		}
		finally
		{
			Monitor.Exit(lockObject);
		}
		return found;
	}

	private sealed partial class CacheEntry
	{
		public byte[] data;
		public bool complete;

		public CacheEntry()
		{
		}

		public CacheEntry(byte[] buffer, int offset, int count, bool complete)
		{
			this.jr(buffer, offset, count, complete);
		}
	}
}
