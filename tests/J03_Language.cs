/*
 * Runs language detection over a table of device locales and checks the chosen language. It then
 * checks that localized images are drawn over their base textures pixel by pixel, and that
 * xLocalize swaps a named sprite but lays a copy over an unnamed one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J03_Language
{
	/// <summary>
	/// Builds a one-row texture with one pixel for each color given, so Tex(a, b, c) is three
	/// pixels wide.
	/// </summary>
	static Texture2D Tex(params Color[] px) { var t = new Texture2D(px.Length, 1); t.SetPixels(px); return t; }

	[Fact]
	public void J03_device_language_picks_the_strings_and_images()
	{
		// device language, country (- = none) → language chosen at the logo
		foreach (string[] c in new[] {
			"ko_KR - kr", "ja_JP - jp", "th_TH - th", "vi_VN - vi", "de_DE - gm", "ru_RU - ru", "pt_PT PRT po_eur", "pt_BR bra po_usd",
			"in_ID - in_idr", "id_ID - in_idr", "ms_MY - in_myr", "fr_FR - fr", "zh_CN CHN cn", "zh_TW TWN en_usd", "es_MX MEX sp_usd",
			"es_ES ESP sp_eur", "ar_SA - ae", "en_US USA en_usd", "en_GB GBR en_eur", "sv_SE SWE en_eur", "nl_NL NLD en_eur",
			"da_DK DNK en_eur", "fi_FI FIN en_eur", "xx_XX - en_usd" }.Select(s => s.Split(' ')))
		{
			// Each row starts from a fresh scene for that locale. The country answer is only set
			// when the row gives one, so "-" rows test the fallback.
			Scenes.Setup(c[0]);
			if (c[1] != "-") AndroidJavaObject.answers["GetSystemCountry"] = c[1];
			Engine.LoadLevelNow("Logo");
			Engine.Step();
			Assert.True(c[2] == xMaster.strLang, c[0] + " " + c[1] + " → " + xMaster.strLang);
		}

		// every localized image is drawn over its base: opaque pixels replace, translucent ones blend, clear ones keep
		Scenes.Setup("ja_JP");
		Color blue = new Color(0, 0, 1), red = new Color(1, 0, 0);
		Texture2D[] bases = xMaster.imgList.Select(n => Tex(blue, blue, blue)).ToArray();
		// Registers a blue base texture and a three-pixel red overlay for each of the first 50
		// names. The overlay pixels are opaque, half transparent and fully clear.
		for (int i = 0; i < 50; i++)
		{
			Engine.RegisterAsset("img_direct/" + xMaster.imgList[i], bases[i]);
			Engine.RegisterAsset("img_lang/lang_text_jp/" + xMaster.imgList[i], Tex(red, new Color(1, 0, 0, 0.5f), new Color(1, 0, 0, 0)));
		}
		Engine.LoadLevelNow("Logo");
		StartHost.RunTo("Title");
		// Worked blend: red at alpha 0.5 over blue gives (0.5, 0, 0.5). The opaque pixel becomes
		// red, and the clear pixel leaves blue.
		Assert.All(bases, t => Assert.Equal(new[] { red, new Color(0.5f, 0, 0.5f), blue }, t.GetPixels()));

		// xLocalize: a named sprite is swapped; without a name a localized copy of its sprite is laid over it
		Texture2D named = Tex(red), over = Tex(red);
		Engine.RegisterAsset("img_lang/lang_text_jp/btn_a", named);
		Engine.RegisterAsset("img_lang/lang_text_jp/btn_b", over);
		GameObject a = null, b = null;
		Engine.Build(() =>
		{
			a = new GameObject("a");
			a.AddComponent<SpriteRenderer>();
			a.AddComponent<xLocalize>().spriteName = "btn_a";
			b = new GameObject("b");
			Sprite s = Sprite.Create(Tex(blue), new Rect(0, 0, 1, 1), Vector2.zero);
			s.name = "btn_b";
			b.AddComponent<SpriteRenderer>().sprite = s;
			b.AddComponent<xLocalize>().spriteName = "";
		});
		Engine.Step();
		Assert.Same(named, a.GetComponent<SpriteRenderer>().sprite.texture);
		// The unnamed sprite gets a new object named after its own with "_text" added, carrying
		// the localized texture.
		Assert.Same(over, GameObject.Find("b_text").GetComponent<SpriteRenderer>().sprite.texture);
		Assert.Equal(1, b.GetComponent<SpriteRenderer>().sortingOrder);
		// After laying the copy, the xLocalize component is gone from b.
		Assert.Null(b.GetComponent<xLocalize>());
		Assert.Empty(Engine.Errors);
	}
}
