// The character shop popup the menu's bird buttons load (btn_sel_char → "_prefabs/_ui/UI_shop_char"), built in code
// with the fields shop_char_main uses: the fade and one sliding page per bird for sale (0 the coin bird, 1 the
// magnetic bird). The game's code has no buy or close button for it; Back (mode_main) closes it.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterCharShopPrefabs()
	{
		Engine.Prefab("_prefabs/_ui/UI_shop_char", () =>
		{
			shop_char_main s = Obj(null, "UI_shop_char", 0, 0).AddComponent<shop_char_main>();
			s.fade = Sprite(s.gameObject, "fade", 0, 0);
			s.back = new GameObject[] { Sprite(s.gameObject, "back_bird0", 0, 0), Sprite(s.gameObject, "back_bird2", 0, 0) };
			return s.gameObject;
		});
	}
}
