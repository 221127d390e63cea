/*
 * Checks NodeBitmask placement: node 9 lands in byte 9>>3 = 1 as bit 9&7 = 1, value 0x02, and
 * clearing it leaves no bits set.
 */
using Pridevex.ZWave.Communication;
using Xunit;

namespace ZWavePCController.Tests
{
	public class NodeBitmaskTests
	{
		[Fact]
		public void NodeBitStandsInByteOfItsIdShiftedByThree()
		{
			NodeBitmask mask = new NodeBitmask(29);
			mask.ZWaveNodeMaskSetBit(9);
			Assert.True(mask.ZWaveNodeMaskNodeIn(9));
			Assert.False(mask.ZWaveNodeMaskNodeIn(8));
			Assert.Equal(0x02, mask.Get(9));
			Assert.Equal(0x02, mask.Get()[1]);
			mask.ZWaveNodeMaskClearBit(9);
			Assert.False(mask.ZWaveNodeMaskBitsIn());
		}
	}
}
