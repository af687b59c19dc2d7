/*
 * Gathers static helpers shared across the game: ad pacing, choosing a locale folder from the
 * device language, drawing localized text into base UI textures, loading prefabs from Resources,
 * and small transform, alpha, angle and camera-shake tools. LoadLanguage picks strLang, makes sure
 * texBase and tex are allocated, then calls ImageOverdraw. ImageOverdraw blends each localized
 * image from the strLang folder over its base image and then releases the localized copies.
 * SpriteChangeForLocalize and makeOverwriteTexture read the same strLang, so they see whichever
 * locale LoadLanguage last chose. setQuake only arms a shake that DoQuake must advance each frame.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using SelreTix;

public class xMaster
{
	/// <summary>
	/// Folder prefix for localized images; strLang, a slash and the image name are appended, e.g.
	/// "img_lang/lang_text_" + "kr" + "/" + "title_tap".
	/// </summary>
	public const string LOCALIZE_PATH = "img_lang/lang_text_";
	public const string LOCALIZE_PATH_IDC = "/";
	
	// Load Path
	private const string loadPath  = "_prefabs";
	private const string pathEffect = "_prefabs/_eff/";

	// Screen
	public const bool bFixedScreenProportion = false;
	public const int SCREEN_W = 1136;
	public const int SCREEN_H = 640;

	// Calculation
	private static float x1;
	/// <summary>
	/// These scratch values, with x1 above, are rewritten by every GetDistance and GetAngle call,
	/// so they only ever hold the operands of the most recent call.
	/// </summary>
	private static float x2;
	private static float y1;
	private static float y2;
	private static float dx;
	private static float dy;
	private static float radian;
	private static float degree;

	/// <summary>
	/// Call counter for AdShow_Interstitial, cycling from 0 to 19; it is a plain static, so the
	/// cycle starts again at 0 on each launch.
	/// </summary>
	public static int AdCount = 0;
	public static int AdShow = 0;

	// GameType -----
	public static string[] imgList = { 
  		"in_cp_locked", "in_tuto_board_jump", "in_tuto_board_landing", "in_ui_char_shop_b", 
		"in_ui_char_shop_b_btn", "in_ui_char_shop_s", "in_ui_char_shop_s_btn", "in_ui_clear_btn_next", "in_ui_clear_btn_retry",
		"in_ui_clear_btn_share", "in_ui_clear_title", "in_ui_cp_btn_unlock", "in_ui_cp_title", "in_ui_die_btn_retry", 
		"in_ui_exit", "in_ui_main_unlock_chap_back_money", "in_ui_main_unlock_chap_back_star", "in_ui_main_unlock_chap_btn_money", 
		"in_ui_main_unlock_chap_btn_star", "in_ui_popup_comment", "in_ui_popup_comment_no", "in_ui_popup_comment_yes", 
		"in_ui_popup_fb", "in_ui_popup_fb__appRequest", "in_ui_popup_fb__appRequest_btn_no", "in_ui_popup_fb__appRequest_btn_yes", 
		"in_ui_popup_fb__feed", "in_ui_popup_fb__feed_btn_later", "in_ui_popup_fb__feed_btn_OK", "in_ui_popup_fb__reward", "in_ui_popup_fb__reward_btn_ok", 
		"in_ui_popup_fb_no", "in_ui_popup_fb_yes", "in_ui_popup_purchase", "in_ui_popup_purchase_ok_btn", "in_ui_popup_skip_stage",
		"in_ui_popup_skip_stage_game", "in_ui_popup_soon", "in_ui_popup_soon_btn_ok", "in_ui_popup_soon_btn_update", "in_ui_restart_btn_no",
		"in_ui_restart_btn_yes", "in_ui_restart_title", "in_ui_shop_btn1", "in_ui_shop_btn2", "in_ui_shop_btn3", "in_ui_stop_title", 
		"skip_btn_no", "skip_btn_yes", "title_tap"
	};
	/// <summary>
	/// Parallel to imgList: texBase[i] and tex[i] hold the base and localized texture for
	/// imgList[i]. LoadLanguage allocates both arrays, and ImageOverdraw keeps texBase but nulls
	/// tex when done.
	/// </summary>
	public static Texture2D[] texBase = null;
	public static Texture2D[] tex = null;
	/// <summary>
	/// Locale folder name under LOCALIZE_PATH, set by LoadLanguage; en_usd is the value in use
	/// before LoadLanguage runs.
	/// </summary>
	public static string strLang = "en_usd";

	// GameObject ----
	public static Object temp = null;
	public static GameObject gTemp = null;

	// Quake ----
	public static float nQuakePower = 1.0f;
	/// <summary>
	/// Remaining shake amount; setQuake sets it to 6 per step and DoQuake counts it down to zero.
	/// </summary>
	public static float nQuake      = 0.0f;

	// Log ----
	public static void LogInit(GUIText GUI_Text_Object)
	{
	}

	public static void Log(string str)
	{
	}

	public static void AdInmobi_init()
	{
		System.Collections.Generic.Dictionary<string, string> extraParams = new System.Collections.Generic.Dictionary<string, string>();
		extraParams.Add("gender", "UNKNOWN");

		// Only the app id is passed to init, and the InMobi interstitial is then loaded for the
		// later showInterstitial call in AdShow_Interstitial.
		InMobiAndroid.init(xData.inmobi_aid, null);
		//Interstitial Ads
		InMobiAndroid.loadInterstitial(xData.inmobi_aid);
	}

	public static void AdRequest_Interstitial()
	{
		// When GetSDKVersion reports 10 or 15 the method returns here, so neither the AdMob
		// request nor the InMobi init below runs.
		if(DRARIRANativeUtil.GetSDKVersion() == 10 || DRARIRANativeUtil.GetSDKVersion() == 15)
			return;

		Prime31.AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		// Because InMobi is initialized again on every call, both interstitials are requested
		// again after each AdMob display.
		AdInmobi_init();
	}

	public static void AdShow_Interstitial()
	{
		// A positive isAdHide preference turns ads off, and the counter is left untouched as well.
		if(PlayerPrefs.GetInt("isAdHide") > 0){
			return;
		}

		// Counts calls in a cycle of 20. Calls that find AdCount from 0 to 18 show at most one ad
		// and then increment; the call that finds 19 only resets to 0. From a fresh start, the 5th
		// call shows the InMobi interstitial, and the 10th and 15th calls show the AdMob one if it
		// has loaded. An AdMob ad that is not ready is skipped, not retried on the next call.
		if(AdCount < 19)
		{
			if(AdCount == 4)
			{
				InMobiAndroid.showInterstitial();
			}
			else if(AdCount == 9)
			{
				if(Prime31.AdMobAndroid.isInterstitalReady())
				{
					Prime31.AdMobAndroid.displayInterstital();
					// A fresh AdMob request follows each display so that the next slot in the
					// cycle can find one ready.
					AdRequest_Interstitial();
				}
			}
			else if(AdCount == 14)
			{
				if(Prime31.AdMobAndroid.isInterstitalReady()){
					Prime31.AdMobAndroid.displayInterstital();
					AdRequest_Interstitial();
				}
			}
			AdCount++;
		}
		else if(AdCount >= 19){
			AdCount = 0;
		}
	}

	public static void UnLoadTextureList()
	{
		int e = 0;
		
		// Unload tex
		if(tex != null)
		{
			e = tex.Length;
			
			for(int i = 0; i < e; i++)
			{
				// Null entries are skipped for unloading, but every slot is cleared.
				if(tex[i] != null){
					Resources.UnloadAsset(tex[i]);
				}
				
				tex[i] = null;
			}
		}

		// Dropping the array makes the next LoadLanguage allocate new texBase and tex arrays; the
		// textures held by texBase are not unloaded here.
		tex = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public static void SpriteChangeForLocalize(GameObject p, string spr_name)
	{
		// Does nothing when p has no SpriteRenderer. Otherwise the texture named spr_name is
		// looked up in the current strLang folder and wrapped in a sprite that covers the whole
		// texture with a centered pivot.
		SpriteRenderer sr = p.GetComponent<SpriteRenderer>();
		
		if(sr != null){
			Texture2D t = Resources.Load(xMaster.LOCALIZE_PATH + xMaster.strLang + "/" + spr_name) as Texture2D;
			if(t != null){
				sr.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
			}
			else {
				xLog.i(null, "t(Texture2D) is null");
			}
		}
	}

	public static void makeOverwriteTexture(GameObject p)
	{
		// Builds a child object under p, at p's position, that draws the localized image
		// underneath p's own sprite.
		GameObject pText = new GameObject(p.gameObject.name + "_text");
		pText.transform.position                = p.gameObject.transform.position;
		pText.transform.parent                  = p.gameObject.transform;
		SpriteRenderer spr                      = pText.AddComponent<SpriteRenderer>();
		SpriteRenderer text                     = p.GetComponent<SpriteRenderer>();
		spr.sortingLayerID                      = text.sortingLayerID;
		spr.sortingOrder                        = text.sortingOrder;
		// The child copies the order before it is raised, so it ends up one below p: p at order 5
		// leaves the child at 5 and p at 6.
		text.sortingOrder                      += 1;
		// The localized texture is found by the name of p's current sprite, so p must have a
		// SpriteRenderer with a sprite assigned.
		Texture2D t                             = Resources.Load(xMaster.LOCALIZE_PATH + xMaster.strLang + "/" + text.sprite.name) as Texture2D;
		if(t != null){
			spr.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
		}
		else {
			xLog.i(null, "t(Texture2D) is null");
		}
	}

	/// <summary>
	/// Requires texBase and tex to be allocated with imgList.Length entries, as LoadLanguage does.
	/// For each name, the localized image is blended over the base image from img_direct and
	/// written back into the base texture, and then the localized copy is unloaded. When either
	/// image is missing, that base texture is left unchanged.
	/// </summary>
	public static void ImageOverdraw(string lang)
	{
		for(int i = 0; i < imgList.Length; i += 1)
		{
			texBase[i]           = Resources.Load("img_direct/" + xMaster.imgList[i]) as Texture2D;
			tex[i]               = Resources.Load(xMaster.LOCALIZE_PATH + lang + "/" + xMaster.imgList[i]) as Texture2D;
			Texture2D tBase      = texBase[i];
			Texture2D t          = tex[i];

			if(tBase != null && t != null){
				Color[] pixelBase    = tBase.GetPixels();
				Color[] pixel        = t.GetPixels();
				
				// Both pixel arrays are indexed with the base texture's size, so each localized
				// image must match its base in width and height. GetPixels and SetPixels also need
				// both textures to be readable.
				int height           = tBase.height;
				int width            = tBase.width;
				int ind              = 0;
				
				for(int y = 0; y < height; y += 1){
					for(int x = 0; x < width; x += 1){
						ind      = y * width + x;
						// Overlay pixels with alpha 0.99 or more replace the base, pixels at 0.01
						// or less leave it alone, and anything between is mixed by the overlay's
						// alpha. Example: base red 1.0 and overlay red 0.2 at alpha 0.5 give
						// 1.0×0.5 + 0.2×0.5 = 0.6. A mixed pixel gets alpha 1, because the
						// three-argument Color constructor sets it.
						if(pixel[ind].a >= 0.99f){
							pixelBase[ind] = pixel[ind];
						}
						else if(pixel[ind].a > 0.01f){
							pixelBase[ind] = new Color(pixelBase[ind].r * (1.0f - pixel[ind].a) + pixel[ind].r * pixel[ind].a, pixelBase[ind].g * (1.0f - pixel[ind].a) + pixel[ind].g * pixel[ind].a, pixelBase[ind].b * (1.0f - pixel[ind].a) + pixel[ind].b * pixel[ind].a);
						}
					}
				}
				// Apply uploads the changed pixels. The base texture stays referenced from
				// texBase, which keeps it out of the UnloadUnusedAssets call below.
				tBase.SetPixels(pixelBase);
				tBase.Apply();
			}
			// Once the loop ends, only the composited base textures remain: each tex entry is
			// released, and then the array itself.
			Resources.UnloadAsset(tex[i]);
			tex[i] = null;
		}
		tex = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public static void LoadLanguage()
	{
		// Matches prefixes of the native language string, and the first branch that matches wins.
		// For PT, ZH, ES and the fallback, the country code then chooses between two folders. PT
		// with country BRA gives po_usd and otherwise po_eur. ZH gives cn only for CHN. Unlisted
		// languages give en_eur for GBR, SWE, NLD, DNK or FIN, and en_usd otherwise.
		string lang = DRARIRANativeUtil.GetSystemLanguage();

		if(lang.IndexOf("KO_") == 0){
			xMaster.strLang = "kr";
		}
		else if(lang.IndexOf("JA_") == 0){
			xMaster.strLang = "jp";
		}
		else if(lang.IndexOf("TH_") == 0){
			xMaster.strLang = "th";
		}
		else if(lang.IndexOf("VI_") == 0){
			xMaster.strLang = "vi";
		}
		else if(lang.IndexOf("DE_") == 0){
			xMaster.strLang = "gm";
		}
		else if(lang.IndexOf("RU_") == 0){
			xMaster.strLang = "ru";
		}
		else if(lang.IndexOf("PT_") == 0){
			xMaster.strLang = "po_eur";
			lang = DRARIRANativeUtil.GetSystemCountry();
			if(lang.IndexOf("BRA") == 0){
				xMaster.strLang = "po_usd";
			}
		}
		else if(lang.IndexOf("IN_") == 0 || lang.IndexOf("ID_") == 0){
			// IN_ and ID_ share one folder.
			xMaster.strLang = "in_idr";
		}
		else if(lang.IndexOf("MS_") == 0){
			xMaster.strLang = "in_myr";
		}
		else if(lang.IndexOf("FR_") == 0){
			xMaster.strLang = "fr";
		}
		else if(lang.IndexOf("ZH_") == 0){
			xMaster.strLang = "en_usd";
			lang = DRARIRANativeUtil.GetSystemCountry();
			if(lang.IndexOf("CHN") == 0){
			  xMaster.strLang = "cn";
			}
		}
		else if(lang.IndexOf("ES_") == 0){
			xMaster.strLang = "sp_usd";
			lang = DRARIRANativeUtil.GetSystemCountry();
			if(lang.IndexOf("ESP") == 0){
				xMaster.strLang = "sp_eur";
			}
		}
		else if(lang.IndexOf("AR_") == 0){
			xMaster.strLang = "ae";
		}
		else {
			xMaster.strLang = "en_usd";
			lang = DRARIRANativeUtil.GetSystemCountry();
			if(
				lang.IndexOf("GBR") == 0 ||
				lang.IndexOf("SWE") == 0 ||
				lang.IndexOf("NLD") == 0 ||
				lang.IndexOf("DNK") == 0 ||
				lang.IndexOf("FIN") == 0
			){
				xMaster.strLang = "en_eur";
			}
		}

		// Arrays are allocated only when tex is null. That holds on the first call and after any
		// ImageOverdraw or UnLoadTextureList, since both end by nulling tex.
		if(xMaster.tex == null)
		{
			xMaster.texBase = new Texture2D[xMaster.imgList.Length];
			xMaster.tex = new Texture2D[xMaster.imgList.Length];
		}
		xMaster.ImageOverdraw(xMaster.strLang);
	}

	// Load Function --
	public static GameObject LoadObject(string name)
	{
		// loadPath is joined to name with no separator, so name must start with a slash, as in
		// "/_ui/UI_CheckPoint". The asset must exist: the load result goes straight to
		// Instantiate, whereas LoadObjectEffect returns null when nothing is found.
		return Object.Instantiate(Resources.Load(loadPath + name)) as GameObject;
	}

	public static GameObject LoadObjectEffect(string name)
	{
		// The loaded asset is left in the shared temp field; the caller gets null when nothing
		// under _prefabs/_eff/ has that name.
		temp = Resources.Load(pathEffect + name);
		if(temp != null) {
			return Object.Instantiate(temp) as GameObject;
		}
		else {
			return null;
		}
	}

	public static GameObject Load_UI_CheckPoint()
	{
		temp = Resources.Load(loadPath + "/_ui/UI_CheckPoint");
		if(temp != null) {
			return Object.Instantiate(temp) as GameObject;
		}
		else {
			return null;
		}
	}

	// Transform Function --
	public static float GetAlpha(GameObject obj)
	{
		// A null object reports full opacity. The object must carry a tk2dSprite; the Direct
		// variants below use SpriteRenderer instead.
		if(obj == null)
			return 1;
		
		return obj.GetComponent<tk2dSprite>().color.a;
	}
	public static void SetAlpha(GameObject obj, float alpha)
	{
		if(obj == null)
			return;
		
		Color c = obj.GetComponent<tk2dSprite>().color;
		obj.GetComponent<tk2dSprite>().color = new Color(c.r, c.g, c.b, alpha);
	}
	public static void AddAlpha(GameObject obj, float alpha)
	{
		if(obj == null)
			return;
		
		Color c = obj.GetComponent<tk2dSprite>().color;
		// The sum is not clamped: alpha 0.9 plus 0.2 stores 1.1. Stepwise fades must therefore
		// stop at 0 or 1 on their own.
		obj.GetComponent<tk2dSprite>().color = new Color(c.r, c.g, c.b, c.a + alpha);
	}
	
	public static float GetAlphaDirect(GameObject obj)
	{
		if(obj == null)
			return 1;
		
		return obj.GetComponent<SpriteRenderer>().color.a;
	}
	public static void SetAlphaDirect(GameObject obj, float alpha)
	{
		if(obj == null)
			return;
		
		Color c = obj.GetComponent<SpriteRenderer>().color;
		obj.GetComponent<SpriteRenderer>().color = new Color(c.r, c.g, c.b, alpha);
	}
	public static void AddAlphaDirect(GameObject obj, float alpha)
	{
		if(obj == null)
			return;
		
		Color c = obj.GetComponent<SpriteRenderer>().color;
		obj.GetComponent<SpriteRenderer>().color = new Color(c.r, c.g, c.b, c.a + alpha);
	}

	public static void SetSortingOrder(GameObject obj, string name, int order)
	{
		if(obj == null)
			return;

		obj.GetComponent<SpriteRenderer>().sortingLayerName = name;
		obj.GetComponent<SpriteRenderer>().sortingOrder = order;
	}
	
	// Position ---------------------------------------------------
	public static void setPosX2X(GameObject src, GameObject dst)
	{
		// Copies only dst's local x onto src. Y2Y and Z2Z do the same for y and z. The w-suffixed
		// setters work in world space, while the plain ones use local position. None of these nine
		// setters checks for null.
		src.transform.localPosition = new UnityEngine.Vector3(dst.transform.localPosition.x, src.transform.localPosition.y, src.transform.localPosition.z);
	}
		
	public static void setPosY2Y(GameObject src, GameObject dst)
	{
		src.transform.localPosition = new UnityEngine.Vector3(src.transform.localPosition.x, dst.transform.localPosition.y, src.transform.localPosition.z);
	}
		
	public static void setPosZ2Z(GameObject src, GameObject dst)
	{
		src.transform.localPosition = new UnityEngine.Vector3(src.transform.localPosition.x, src.transform.localPosition.y, dst.transform.localPosition.z);
	}
		
	public static void setPosXw(GameObject src, float x)
	{
		src.transform.position = new UnityEngine.Vector3(x, src.transform.position.y, src.transform.position.z);
	}
		
	public static void setPosYw(GameObject src, float y)
	{
		src.transform.position = new UnityEngine.Vector3(src.transform.position.x, y, src.transform.position.z);
	}
		
	public static void setPosZw(GameObject src, float z)
	{
		src.transform.position = new UnityEngine.Vector3(src.transform.position.x, src.transform.position.y, z);
	}

	public static void setPosX(GameObject src, float x)
	{
		src.transform.localPosition = new UnityEngine.Vector3(x, src.transform.localPosition.y, src.transform.localPosition.z);
	}
	
	public static void setPosY(GameObject src, float y)
	{
		src.transform.localPosition = new UnityEngine.Vector3(src.transform.localPosition.x, y, src.transform.localPosition.z);
	}
	
	public static void setPosZ(GameObject src, float z)
	{
		src.transform.localPosition = new UnityEngine.Vector3(src.transform.localPosition.x, src.transform.localPosition.y, z);
	}

	// Position ---------------------------------------------------
	public static void SetPosAround(GameObject obj, GameObject dst, float distance)
	{
		if(obj == null)
			return;
		
		obj.transform.position = dst.transform.position;
		// Places obj at a random whole-degree angle from 0 to 359 around dst, at the given
		// distance; the int overload of Random.Range excludes 360. dst must not be null.
		MoveByAngle(obj, Random.Range(0, 360), distance);
	}
	
	public static void SetPos(GameObject obj, GameObject dst)
	{
		if(obj == null)
			return;
		
		obj.transform.position = dst.transform.position;
	}
	public static void SetPos(GameObject obj, Vector3 pos)
	{
		if(obj == null)
			return;
		
		obj.transform.position = pos;
	}
	public static void SetPos(GameObject obj, float x, float y, float z)
	{
		if(obj == null)
			return;
		
		obj.transform.position = new Vector3(x, y, z);
	}
		
	// Scale & Rotation --------------------------------------------
	public static void SetScale(GameObject obj, float x,	float y,	float z)
	{
		if(obj == null)
			return;

		obj.transform.localScale = new Vector3(x, y, z);
	}
	public static void SetScale(GameObject obj, Vector3 size)
	{
		if(obj == null)
			return;

		obj.transform.localScale = size;
	}
	public static void SetAngle(GameObject obj, float x,	float y,	float z)
	{
		if(obj == null)
			return;

		// Rotates in local space by the difference between the target and current Euler angles
		// instead of assigning them. For a rotation about z only, current 30 and target 90 turn by
		// 60 and land on 90.
		obj.transform.Rotate(
			new Vector3( x - obj.transform.eulerAngles.x, y - obj.transform.eulerAngles.y, z - obj.transform.eulerAngles.z)
		);
	}
	public static void SetAngle(GameObject obj, Vector3 angle)
	{
		if(obj == null)
			return;

		obj.transform.Rotate(
			new Vector3( angle.x - obj.transform.eulerAngles.x, angle.y - obj.transform.eulerAngles.y, angle.z - obj.transform.eulerAngles.z)
		);
	}
	public static void MoveLocal(GameObject obj, float x,	float y,	float z)
	{
		if(obj == null)
			return;

		obj.transform.Translate(new Vector3(x, y, z), Space.Self);
	}
	public static void Move(GameObject obj, float x,	float y,	float z)
	{
		if(obj == null)
			return;

		obj.transform.Translate(new Vector3(x, y, z), Space.World);
	}
	public static void Scale(GameObject obj, float x, float y,	float z)
	{
		if(obj == null)
			return;
		
		obj.transform.localScale += new Vector3(x, y, z);
	}
	public static void Rotate(GameObject obj, float x, float y, float z, Space space)
	{
		if(obj == null)
			return;
		
		obj.transform.Rotate(new Vector3(x, y, z), space);
	}
	public static void RotateAround(GameObject obj, float x, float y, float z, float angle)
	{
		if(obj == null)
			return;
		
		// Orbits obj by angle degrees around (x, y) in the XY plane. The current bearing and
		// distance from the pivot are measured, obj is moved onto the pivot, and MoveByAngle puts
		// it back out at the same distance with the bearing increased. Example: pivot (0, 0), obj
		// at (1, 0) and angle 90 give angle2 0 and dist 1, ending near (0, 1). obj takes the
		// pivot's z.
		float angle2    = GetAngle(new Vector3(x, y, z), new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z));
		float dist      = GetDistance(obj, new Vector3(x, y, z));
		
		obj.transform.position = new Vector3(x, y, z);
		MoveByAngle(obj, angle + angle2, dist);
	}
	public static void RotateZero(Object obj)
	{
		if(obj == null)
			return;
		
		// Expects a GameObject passed as an Object.
		GameObject go = obj as GameObject;
		go.transform.rotation = Quaternion.identity;
	}
	
	// Object -----------------------------------------------------
	public static void MoveByAngle(GameObject obj, float angle, float distance)
	{
		if(obj == null)
			return;
		
		// Moves obj distance units in the XY direction given by angle, in degrees from world +x,
		// and restores the original z rotation. It clears the current z turn, turns to angle,
		// steps along local x, then undoes both turns in reverse order. For an object rotated only
		// about z, angle 90 and distance 2 move it 2 units along +y whatever its facing.
		float beforeAngle = obj.transform.eulerAngles.z;
		obj.transform.Rotate(new Vector3(0, 0, -beforeAngle));
		obj.transform.Rotate(new Vector3(0, 0, angle));
		obj.transform.Translate(new Vector3(distance, 0, 0), Space.Self);
		obj.transform.Rotate(new Vector3(0, 0, -angle));
		obj.transform.Rotate(new Vector3(0, 0, beforeAngle));
	}

	// GetPosition ------------------------------------------------
	// 두 점 사이의 거리를 구한다 ( 피타고라스의 정리 사용 )
    public static float GetDistance( GameObject src, Vector3 dst )
    {
		if(src == null)
			return 0;
		
		// Only x and y are used, so z does not affect the distance; a null src yields 0.
		x1 = src.transform.position.x; x2 = dst.x;
		y1 = src.transform.position.y; y2 = dst.y;

        return Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
    }
	public static float GetDistance( GameObject src, GameObject dst )
    {
		if(src == null)
			return 0;
		if(dst == null)
			return 0;
		
		x1 = src.transform.position.x; x2 = dst.transform.position.x;
		y1 = src.transform.position.y; y2 = dst.transform.position.y;
		
        return Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
    }

	// 두 점 사이의 각도를 구한다 ( 디버깅시 라인으로 확인하면 이해가 쉽다 )
    public static float GetAngle( Vector3 center, Vector3 dst )
    {
		// Returns the bearing from center to dst in degrees, from -180 to 180, with 0 along +x.
		// For center (0, 0), dst (0, 1) gives 90 and dst (-1, -1) gives -135. It uses the same
		// convention as MoveByAngle, so moving by this angle and the GetDistance result lands on
		// dst.
		x1 = center.x; x2 = dst.x;
		y1 = center.y; y2 = dst.y;

        dx = x2 - x1;
        dy = y2 - y1;

        radian = Mathf.Atan2(dy, dx);

        degree = radian * 180 / Mathf.PI;

        return degree;
    }
	public static float GetAngle(GameObject center, Vector3 dst )
    {
		// A null center returns 0, the same value as a bearing along +x.
		if(center == null)
			return 0;

		x1 = center.transform.position.x; x2 = dst.x;
		y1 = center.transform.position.y; y2 = dst.y;
		
        dx = x2 - x1;
        dy = y2 - y1;

        radian = Mathf.Atan2(dy, dx);

        degree = radian * 180 / Mathf.PI;

        return degree;
    }
	public static float GetAngle(GameObject center, GameObject dst)
	{
		if(center == null)
			return 0;
		if(dst == null)
			return 0;
		
		if(center != null) x1 = center.transform.position.x; 
		if(dst != null)    x2 = dst.transform.position.x;
		if(center != null) y1 = center.transform.position.y;
		if(dst != null)    y2 = dst.transform.position.y;
		
        dx = x2 - x1;
        dy = y2 - y1;

        radian = Mathf.Atan2(dy, dx);

        degree = radian * 180 / Mathf.PI;

        return degree;
	}
	
	public static void setView(float screenW, float screenH)
	{
		// Always switches to fullscreen at SCREEN_W by SCREEN_H; the screenW and screenH arguments
		// do not affect the result.
		Screen.SetResolution(xMaster.SCREEN_W, xMaster.SCREEN_H, true);
	}

	public static void setQuake(int num)
	{
		setQuake(num, 1.0f);
	}
	public static void setQuake(int num, float power)
	{
		nQuakePower = power;
		// Each step adds 6 units of nQuake, and DoQuake spends them at 60 per second, so num 2
		// shakes for about 0.2 seconds whatever the frame rate.
		xMaster.nQuake = 6 * num;
	}
	public static void DoQuake()
	{
		if(nQuake > 0) {
			// Must run once per frame to advance the shake. The camera moves along its own x by
			// power × sin(nQuake) × deltaTime, so it swings back and forth as nQuake falls.
			nQuake -= UnityEngine.Time.deltaTime*60;
			if(nQuake < 0) {
				nQuake = 0;
			}
			else {
				UnityEngine.Camera.main.transform.Translate(new Vector3(nQuakePower * UnityEngine.Mathf.Sin(nQuake) * UnityEngine.Time.deltaTime, 0, 0));
			}
		}
	}
}
