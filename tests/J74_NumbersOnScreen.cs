/*
 * Checks which digit objects an xScore lowers into view for a value, reading each place from ones
 * upward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J74_NumbersOnScreen
{
	// The digit each xScoreSet shows, ones first: the digit object lowered to -10, or '.' for none.
	static string Shown(xScore score)
	{
		// Each set's digit is the index of the child at local y -10, so a set with no lowered
		// child reads as '.'.
		return new string(score.GetComponentsInChildren<xScoreSet>()
			.Select(set => { int k = System.Array.FindIndex(set.num, d => d.transform.localPosition.y == -10); return k < 0 ? '.' : (char)('0' + k); })
			.ToArray());
	}

	[Fact]
	public void J74_xScore_shows_a_value_with_digit_objects()
	{
		Engine.Reset();
		// Each digit set gets ten children n0 to n9, so a child's index is the digit it stands
		// for.
		Engine.Prefab("_prefabs/_ui_score/source/xNumSet1", () =>
		{
			var set = new GameObject("xNumSet1");
			var s = set.AddComponent<xScoreSet>();
			s.num = new GameObject[10];
			for (int i = 0; i < 10; i++) { s.num[i] = new GameObject("n" + i); s.num[i].transform.parent = set.transform; }
			return set;
		});
		xScore score = null;
		Engine.Build(() => { score = new GameObject("xScore_coin").AddComponent<xScore>(); score.number_count = 3; score.default_value = 5; });
		Engine.Step(3);
		// With default 5 and three places, only the ones place shows; the higher places stay blank
		// rather than showing zeros.
		Assert.Equal("5..", Shown(score));

		score.setScore(42);
		Assert.Equal("24.", Shown(score));
		score.setScore(907);
		// A zero inside the number is shown as a real 0; only places above the top digit stay
		// blank.
		Assert.Equal("709", Shown(score));
		score.setScore(3);
		// Going from 907 back down to 3 blanks the two higher places again.
		Assert.Equal("3..", Shown(score));
		Assert.Empty(Engine.Errors);
	}
}
