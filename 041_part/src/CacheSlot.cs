using System;

// One slot of BlockCache: its key, its block's bytes, a second number kept with them and when it was last used.
internal sealed class CacheSlot
{
	public byte[] ays;
	public int ayt;
	public int ayu;
	public DateTime ayv;
}
