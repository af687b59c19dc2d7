using System.Linq;
using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J36_Bullet
{
	[Fact]
	public void J36_bullets_come_from_the_manager_and_the_one_shot_leave_rings_and_go()
	{
		Setup(0, 0, 1);
		var bul = Prefab<Barr_bullet>("bullet");
		bul.bulletRing = Prefab<Barr_bullet_ring>("ring").gameObject;
		BulletManager m = null; Barr_bullet_one_shot o = null;
		Engine.Build(() =>
		{
			m = Add<BulletManager>("manager", null, 1); m.bullet = bul.gameObject; m.time_end = 13;
			o = Add<Barr_bullet_one_shot>("one_shot"); o.bullet = bul.gameObject; o.gameObject.AddComponent<unlimit_object>();
		});
		Engine.Trigger(m.gameObject, Add<BoxCollider>("rock"));  // not the player: nothing
		Assert.Empty(All<Barr_bullet>());
		Engine.Trigger(m.gameObject, Player); Engine.Trigger(m.gameObject, Player);  // starts once
		GameObject b1 = All<Barr_bullet>().Single().gameObject;
		Assert.True(IsAt(b1, 15, 1));                 // 15 ahead of the bird
		Engine.Step(60);                              // flies left, leaving shrinking rings
		Assert.Equal(10, Pos(b1).x, 1);
		Assert.InRange(All<Barr_bullet_ring>().Length, 5, 10);
		Assert.True(All<Barr_bullet_ring>()[0].transform.localScale.x < .5f);
		Assert.True(Engine.RunUntil(() => Sound.oneShotCount == 1, 60));
		Assert.Same(xStage.me.s_barr_bullet, Sound.lastOneShot);
		Assert.InRange(Pos(b1).x, 5.8f, 6);           // heard within 6 of the camera
		Assert.True(Engine.RunUntil(() => !b1, 200)); // gone 6.5 behind the camera
		Assert.True(Engine.RunUntil(() => All<Barr_bullet>().Length == 1, 12 * 60));
		GameObject b2 = All<Barr_bullet>().Single().gameObject;
		Assert.True(IsAt(b2, 15, 1));                 // the next one, 4-12 s later
		Engine.Trigger(b2, Player); Engine.Step(20);  // hit: flung up and back, spinning
		Assert.True(Pos(b2).y > 1.5f && Pos(b2).x > 15 && Z(b2) > 0);
		Engine.RunSeconds(13);
		Assert.False(m);                              // time_end: the manager removed itself
		Assert.Empty(All<Barr_bullet_ring>());
		o.resetData(2);                               // endless one-shot: 10 ahead of the camera
		Assert.True(IsAt(o.gameObject, 10, 0));
		Engine.Trigger(o.gameObject, Player);
		Assert.Contains(All<Barr_bullet>(), x => IsAt(x.gameObject, 19, 2));
		Engine.Step();
		Assert.False(o.gameObject.activeSelf);        // moved away and hidden
		Assert.Empty(Engine.Errors);
	}
}
