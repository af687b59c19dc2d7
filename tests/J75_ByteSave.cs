/*
 * Writes meta bytes and per-chapter stage bits through xData, checks where each one lands in the
 * byte array, then saves, reinitialises and loads to check the array comes back the same.
 */
using UnityEngine;
using Xunit;

public class J75_ByteSave
{
	[Fact]
	public void J75_meta_bytes_and_chapter_bits_survive_a_save_and_load()
	{
		Engine.Reset();
		xData.init(71);
		xData.saveDataMeta(META_DATA_INDEX.CoinCount, 200, 0);
		xData.saveDataMeta(META_DATA_INDEX.ChapterCount, 3, 0);
		// For BitFlag the second argument is a bit index and the third sets or clears it. Setting
		// bits 2 and 0, then clearing bit 0, leaves 1 << 2.
		xData.saveDataMeta(META_DATA_INDEX.BitFlag, 2, 1);
		xData.saveDataMeta(META_DATA_INDEX.BitFlag, 0, 1);
		xData.saveDataMeta(META_DATA_INDEX.BitFlag, 0, 0);
		xData.saveChapterData(2, CHAP_DATA_INDEX.isOwnNextStage, STAGE_BIT_SPEC.isStageOpened, true);
		xData.saveChapterData(2, CHAP_DATA_INDEX.stage3, STAGE_BIT_SPEC.isClearBigBird, true);
		xData.saveChapterData(2, CHAP_DATA_INDEX.stage3, STAGE_BIT_SPEC.coin4, true);
		xData.saveChapterData(2, CHAP_DATA_INDEX.stage3, STAGE_BIT_SPEC.cp1, true);
		// cp1 is set then cleared in the same stage byte, so only the coin4 bit should be left
		// there.
		xData.saveChapterData(2, CHAP_DATA_INDEX.stage3, STAGE_BIT_SPEC.cp1, false);
		xData.saveChapterData(1, CHAP_DATA_INDEX.stage8, STAGE_BIT_SPEC.isStageOpened, true);

		// A clone, so the comparison after the reload is made against a separate copy of the saved
		// bytes.
		byte[] saved = (byte[])xData.getArray().Clone();
		Assert.Equal(200, saved[0]);
		Assert.Equal(3, saved[1]);
		Assert.Equal(1 << 2, saved[2]);
		Assert.Equal(1, saved[3 + 17]);              // chapter 2 owns its next stage
		Assert.Equal(1 << 1, saved[3 + 17 + 5]);     // stage 3: big-bird bit
		Assert.Equal(1 << 7, saved[3 + 17 + 6]);     // stage 3: coin4 bit, cp1 cleared again
		// By these offsets chapter 1's stage 8 sits at 3 + 15, and byte 3 + 16 stays zero.
		Assert.Equal(1, saved[3 + 15]);              // chapter 1, stage 8 opened, its own byte
		Assert.Equal(0, saved[3 + 16]);

		xData.saveDataOnDevice();
		xData.init(71);
		xData.LoadData();
		Assert.Equal(saved, xData.getArray());
	}
}
