/*
 * Tests plain-data pieces of the runtime, each on input built for it. The pieces covered are stack
 * values converting between kinds, the block cache's slot replacement and part-block reads, the
 * padded transform's unpad checks, the adapter over a framework AES encryptor, the fallback key
 * derivation against known vectors, and the seeded input's copies. Each test creates its own
 * objects, so no state passes between tests. The cache tests rely on Thread.Sleep gaps so that
 * successive uses fall at distinct times.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.Registration
{
	// The obfuscator runtime's pieces of 041_part that work on plain data, each on input made for it.
	public class RuntimeTests
	{
		[Fact]
		public void StackValuesConvertBetweenKindsAndCarryTheirTag()
		{
			Int16Value small = new Int16Value();
			// The assert below expects -2 here, so the double is truncated toward zero: -2.7
			// becomes -2, and the ulong copy shows it sign-widened as unchecked((ulong)(short)-2).
			small.SetBoxedValue(-2.7d);
			small.avc("tag");
			UInt64Value wide = new UInt64Value();
			wide.CopyFrom(small);
			Assert.Equal(unchecked((ulong)(short)-2), wide.GetValue());
			// The tag given through avc travels with CopyFrom into a value of another kind.
			Assert.Equal("tag", wide.bfd());
			wide.SetBoxedValue(70000);
			Int16Value back = (Int16Value)new Int16Value().CopyFrom(wide.Clone());
			// 70000 does not fit a short; the copy keeps the low 16 bits, 70000 - 65536 = 4464,
			// instead of throwing, and the tag survives Clone as well.
			Assert.Equal(unchecked((short)70000), back.GetValue());
			Assert.Equal("tag", back.bfd());
			int[] items = { 1, 2 };
			ArrayValue array = new ArrayValue();
			array.SetBoxedValue(items);
			// The array value holds the very array given, with no copy, through Clone and
			// CopyFrom.
			Assert.Same(items, new ArrayValue().CopyFrom(array.Clone()).GetBoxedValue());
			// Copying a numeric kind into an array value is refused with
			// ArgumentOutOfRangeException.
			Assert.Throws<ArgumentOutOfRangeException>(() => array.CopyFrom(small));
		}

		[Fact]
		public void BlockCacheReplacesTheLeastRecentlyUsedSlot()
		{
			// Under these settings a fourth stored key evicts one of the first three.
			BlockCache cache = new BlockCache(new ColorSettings(3, 10, 4, 2));
			for (int key = 1; key <= 3; key++)
			{
				Store(cache, key);
			}
			Touch(cache, 2);
			Touch(cache, 1);
			// Stores of 1, 2 and 3 come first, then uses of 2 and 1, so 3 has the oldest use and
			// key 4 takes its slot.
			Store(cache, 4);
			// TryGetSlot fills the given slot's ays, so the slot needs a two-byte array ready.
			CacheSlot slot = new CacheSlot { ays = new byte[2] };
			Assert.False(cache.TryGetSlot(3, ref slot));
			foreach (int key in new[] { 1, 2, 4 })
			{
				Assert.True(cache.TryGetSlot(key, ref slot));
				// Each surviving key keeps its own bytes; key 4 gives {4, 40}.
				Assert.Equal(new byte[] { (byte)key, (byte)(key * 10) }, slot.ays);
			}
		}

		private static void Store(BlockCache cache, int key)
		{
			cache.Store(new CacheSlot { ayt = key, ays = new byte[] { (byte)key, (byte)(key * 10) } });
			// The pause keeps store and use times apart, so the least recently used order has no
			// ties.
			Thread.Sleep(20);
		}

		private static void Touch(BlockCache cache, int key)
		{
			CacheSlot slot = new CacheSlot { ays = new byte[2] };
			// A hit counts as a use of that slot.
			Assert.True(cache.TryGetSlot(key, ref slot));
			Thread.Sleep(20);
		}

		[Fact]
		public void BlockCacheGivesAPartBlockOnlyOnceItIsComplete()
		{
			BlockCache cache = new BlockCache(new ColorSettings(3, 10, 4, 2));
			byte[] block = { 9, 1, 2, 3, 4, 5, 6, 7, 8 };
			byte[] read = new byte[8];
			int copied;
			Assert.False(cache.TryGet(7, read, 0, 8, out copied));
			// Only bytes 1 to 4 are stored, skipping the leading 9, and the final false leaves the
			// block incomplete.
			cache.Put(7, block, 1, 4, false);
			// An incomplete block can't answer a request for more bytes than it holds, but the
			// next request for 3 of its 4 bytes succeeds.
			Assert.False(cache.TryGet(7, read, 0, 8, out copied));
			Assert.True(cache.TryGet(7, read, 0, 3, out copied));
			Assert.Equal(3, copied);
			// With true the six-byte block counts as complete, so the request for 8 bytes gets the
			// 6 held and the last two bytes of read stay 0.
			cache.Put(7, block, 1, 6, true);
			Assert.True(cache.TryGet(7, read, 0, 8, out copied));
			Assert.Equal(6, copied);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 0, 0 }, read);
		}

		// A raw transform that hands its input block on unchanged, so the test chooses the block to unpad.
		private sealed class PlainBlocks : BlockTransform
		{
			/// <summary>
			/// Set by Dispose, so the test can see that the padded transform disposes this inner
			/// one.
			/// </summary>
			public bool Disposed;
			public override bool aqt() { return false; }
			public override int ik() { return 16; }
			public override int ij() { return 16; }
			public override void ij(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, RandomNumberGenerator random)
			{
				// The block passes through unchanged, and the random source goes unused.
				Buffer.BlockCopy(input, inputOffset, output, outputOffset, inputCount);
			}
			public override void Dispose() { Disposed = true; }
		}

		[Fact]
		public void PaddedTransformTakesTheDataAfterThePadding()
		{
			PlainBlocks blocks = new PlainBlocks();
			PaddedTransform transform = new PaddedTransform(blocks);
			Assert.Equal(6, transform.MaxDataSize());
			// After the first byte come eight padding bytes of 7, then a 0, then six data bytes 65
			// to 70, which Unpad writes from output offset 1 on.
			byte[] block = { 2, 7, 7, 7, 7, 7, 7, 7, 7, 0, 65, 66, 67, 68, 69, 70 };
			byte[] output = new byte[8];
			Assert.Equal(6, transform.Unpad(block, 0, 16, output, 1, null));
			Assert.Equal(new byte[] { 0, 65, 66, 67, 68, 69, 70, 0 }, output);
			block[0] = 1;
			// Changing only the first byte to 1 makes the same block fail.
			Assert.Throws<InvalidOperationException>(() => transform.Unpad(block, 0, 16, output, 0, null));
			// Two padding bytes before the 0 are rejected, where eight were accepted.
			byte[] shortPadding = { 2, 7, 7, 0, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76 };
			Assert.Throws<InvalidOperationException>(() => transform.Unpad(shortPadding, 0, 16, output, 0, null));
			transform.Dispose();
			Assert.True(blocks.Disposed);
		}

		[Fact]
		public void CryptoTransformAdapterHandsTheWorkOn()
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = new byte[16];
				aes.IV = new byte[16];
				byte[] plain = Encoding.ASCII.GetBytes("twenty plain bytes..");
				CryptoTransformAdapter encryptor = new CryptoTransformAdapter(aes.CreateEncryptor());
				Assert.Equal(16, encryptor.InputBlockSize());
				byte[] cipher = new byte[32];
				// A whole 16-byte block is transformed and its length returned.
				Assert.Equal(16, encryptor.TransformBlock(plain, 0, 16, cipher, 0));
				// The last 4 bytes become one padded 16-byte block under the framework's default
				// padding, so 20 plain bytes make 32 cipher bytes.
				Buffer.BlockCopy(encryptor.TransformFinalBlock(plain, 16, 4), 0, cipher, 16, 16);
				// The framework's own decryptor recovers the text, so the adapter passed each call
				// on unaltered.
				Assert.Equal(plain, aes.CreateDecryptor().TransformFinalBlock(cipher, 0, 32));
			}
		}

		[Fact]
		public void FallbackDeriveBytesGivesPbkdf2WhereTheFrameworkRefuses()
		{
			// RFC 6070's vectors; a salt under eight bytes is refused by Rfc2898DeriveBytes, so the fallback answers.
			byte[] shortSalt = new FallbackDeriveBytes(Encoding.ASCII.GetBytes("password"), Encoding.ASCII.GetBytes("salt"), 2).GetBytes(20);
			Assert.Equal("ea6c014dc72d6f8ccd1ed92ace1d41f0d8de8957", Hex(shortSalt));
			// 25 bytes exceed one 20-byte HMAC-SHA1 output, so a second block is derived and cut
			// to 5 bytes.
			byte[] twoBlocks = new FallbackDeriveBytes(Encoding.ASCII.GetBytes("passwordPASSWORDpassword"), Encoding.ASCII.GetBytes("saltSALTsaltSALTsaltSALTsaltSALTsalt"), 4096).GetBytes(25);
			Assert.Equal("3d2eec4fe41c849b80c8d83662c0e44a8b291a964cf2f07038", Hex(twoBlocks));
		}

		private static string Hex(byte[] bytes)
		{
			// BitConverter gives dash-separated uppercase pairs, which become one lowercase string
			// to match the vectors.
			return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
		}

		/// <summary>
		/// Only the reference matters, as the test checks that GetSource returns this object.
		/// </summary>
		private sealed class Source : IDataSource
		{
		}

		[Fact]
		public void SeededInputKeepsItsOwnCopyOfTheSeed()
		{
			Source source = new Source();
			byte[] seed = { 1, 2, 3, 4, 5 };
			// Three bytes from offset 1 are taken, {2, 3, 4}.
			SeededInput input = new SeededInput(source, seed, 1, 3);
			// Changing the caller's array afterwards leaves the stored bytes as they were.
			seed[2] = 99;
			byte[] data = input.GetData();
			Assert.Equal(new byte[] { 2, 3, 4 }, data);
			data[0] = 99;
			// Changing a returned array leaves the next GetData result as it was.
			Assert.Equal(new byte[] { 2, 3, 4 }, input.GetData());
			Assert.Same(source, input.GetSource());
			Assert.Throws<ArgumentNullException>(() => new SeededInput(null, seed));
		}
	}
}
