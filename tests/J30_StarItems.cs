using System.Linq;
using UnityEngine;
using Xunit;
using static StageHost;

public class J30_StarItems
{
	static int Count(string name) { return Engine.SceneObjects.Count(g => g.name == name); }

	[Fact]
	public void J30_items_count_fill_the_gauge_light_stars_and_the_magnet_pulls()
	{
		Play(0, 1, r =>
		{
			foreach (int i in new[] { 1, 2, 3 }) Scenes.AddItem(r, "item" + i, i - 4, 0);
			Scenes.AddBarrier(r, "rock", "Untagged", 0, -5, "Key");
		});
		var gauge = GameObject.Find("UI_gauge").GetComponent<tk2dClippedSprite>();
		tk2dSprite Star(int i) => GameObject.Find("star" + i).GetComponent<tk2dSprite>();
		Engine.Tap();

		// Only the bird takes an item.
		GameObject item = GameObject.Find("item1");
		Engine.Trigger(item, GameObject.Find("rock").GetComponent<Collider>());
		Assert.Equal(0, item_1.count);

		// Chapter 0: the 1st, 2nd and 3rd item count 1, 12, 18; the gauge fills to count/20, then the star lights.
		int[] counts = { 1, 12, 18 };
		for (int i = 1; i <= 3; i++)
		{
			item = GameObject.Find("item" + i);
			float x = item.transform.position.x;
			Touch(item);
			Assert.Equal(counts[i - 1], item_1.count);
			Assert.Equal(x - 50, item.transform.position.x);
			Assert.Equal("s_item", LastSound.name);
			Assert.True(Count("item_mover(Clone)") >= 5);
			Assert.True(Star(i).color.a < 1);
			Assert.True(Engine.RunUntil(() => gauge.ClipRect.width == counts[i - 1] / 20f, 400));
			Engine.Step();
			Assert.Equal(1f, Star(i).color.a);
		}
		Assert.True(Count("spr_ui_star(Clone)") > 30);

		// A taken item is not taken twice.
		Touch(GameObject.Find("item1"));
		Assert.Equal(18, item_1.count);

		// Chapter 1 with the owned magnet bird: an item within 1.5 is pulled after the falling bird; counts go 1, 2.
		Setup(1, 1, r => { Scenes.AddItem(r, "item1", -3, 0); Scenes.AddItem(r, "item2", 5, 0); }, 2);
		PlayerPrefs.SetInt("isMyBird2", 1);
		Load();
		item = GameObject.Find("item1");
		Engine.Tap();
		Engine.RunUntil(() => Vector3.Distance(item.transform.position, Player.transform.position) < 1.5f, 120);
		Engine.Step(40);
		Assert.True(item.transform.position.y < -2);
		Assert.Equal(5f, GameObject.Find("item2").transform.position.x);
		Touch(item);
		Touch(GameObject.Find("item2"));
		Assert.Equal(2, item_1.count);
		Assert.Empty(Engine.Errors);
	}
}
