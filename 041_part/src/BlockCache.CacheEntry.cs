using System;

internal sealed partial class BlockCache
{
	private sealed partial class CacheEntry
	{
		// Keeps a copy of the bytes given and whether they are the whole block.
		public void jr(byte[] buffer, int offset, int count, bool complete)
		{
			this.data = new byte[count];
			Buffer.BlockCopy(buffer, offset, this.data, 0, count);
			this.complete = complete;
		}
	}
}
