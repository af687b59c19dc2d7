/*
 * Follows the tutorial pointer in chapter 0. It sits on the next-chapter button when the chapter
 * is fully starred and on stage 2 after stage 1. It is gone once a stage or the next chapter
 * loads, and it returns beside the retry button after a death.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static Menu2Host;
using static StageHost;

public class J26_TutorialPointer
{
	static GameObject P() { return G("tuto_pointers(Clone)"); }

	[Fact]
	public void J26_chapter_0_points_at_the_next_stage_the_next_chapter_or_retry()
	{
		// chapter 0 all starred: the next-chapter arrow; gone once in chapter 1
		Open2("chapter=0 chapter_own0=1 star00=33333333");
		Assert.Equal("btn_chap_next", P().transform.parent.name);
		Assert.Equal(Pos("btn_chap_next"), P().transform.position);
		Click("btn_chap_next", 2.5f);
		Assert.Equal(1, xStage.cur_chapter);
		Assert.Null(P());

		// stage 1 starred: stage 2; after a death there, the retry button
		Open2("chapter=0 star00=30");
		Assert.Equal("btn_stage2", P().transform.parent.name);
		Assert.Equal(Pos("btn_stage2"), P().transform.position);
		Scenes.RegisterStagePrefab(0, 2, r => Scenes.AddBarrier(r, "barr", "Untagged", 0, 0));
		Click("btn_stage2", 1.5f);
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.Null(P());
		Fly(30);
		Touch(G("barr"));
		Engine.RunSeconds(2.5f);
		Vector3 retry = Pos("in_ui_die_btn_retry");
		// The pointer sits 1.5 to the right of and 0.1 below the retry button, so a retry button
		// at (2, -1) puts it at (3.5, -1.1).
		Assert.Equal(retry.x + 1.5f, P().transform.position.x, 3);
		Assert.Equal(retry.y - 0.1f, P().transform.position.y, 3);
		Assert.Empty(Engine.Errors);
	}
}
