/*
 * Checks that Binary writes and reads 32-bit values in little-endian byte order, and reverses the
 * bit order of a byte.
 */
using Common;
using Xunit;

namespace DaliProfessional.Tests
{
	public class BinaryTests
	{
		[Fact]
		public void UInt32IsLittleEndianAndShortBufferReadsZero()
		{
			var data = new byte[4];
			Assert.True(Binary.SetUInt32(data, 0, 0x12345678));
			Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, data);
			Assert.Equal(0x12345678u, Binary.GetUInt32(data, 0));
			// Only three bytes remain from offset 1, so the read gives 0.
			Assert.Equal(0u, Binary.GetUInt32(data, 1));
			Assert.Equal((byte)0x60, Binary.ReverseByte(0x06));
		}
	}
}
