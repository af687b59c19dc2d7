using System;
using UnityEngine;

public class xData
{
	public const bool MODE_VIP = false;			// (Debug) 로드시 무조건 모든 챕터 해금. 실패시 무조건 게임오버.   스위치 하나씩 켜는게 순서
	public const bool MODE_Purchase = true;		// 인앱결제 관련 코드.
	public const bool MODE_Admob = true;		// (Admob) 광고 모듈
	public const bool MODE_VIEW_CONTROL = false;	// (Debug) 화면 조정 UI 출력
	
	public const int	RETRY_COUNT_MAX = 10;		// (Achievement)
	public const float	AD_SHOW_DELAY = 0.9f;		// 새로 광고 배너 나타내는 시간
	public const int AD_COUNT_MAX=20;				// 20번 간다음에 광고뿌리기
	public const string	admob_aid = "YOUR_ADMOB_APP_ID";
	public const string admob_banner = "YOUR_ADMOB_BANNER_ID";

	public const string		inmobi_aid = "YOUR_INMOBI_APP_ID";
	public const string		unityads_aid = "YOUR_UNITYADS_GAME_ID";

	public const int		BUY_COIN_CHAR_0 = 40;			// 캐릭터 구매 비용
	public const int		BUY_COIN_CHAR_2 = 60;			// 캐릭터 구매 비용
	public const int		BUY_COIN_OPENCHEPTER = 20;		// 챕터 구매 비용
	public const int		SHOW_COIN_UNITYADS = 5;			// 광고를 보여주면 주는 별로
	public const int		SKIP_CHAPTER_ONMENU = 5;		// 특별한 조건에서 다음 챕터로 강제로 보내준다. 10번의 실패 이후
	
	public const int		DATA_STRUCTURE_VER = 8;		// 데이터 구조 버젼 특별한 이슈가 있을 경우에만 올려준다..

	
	public static string	lang = "English";
	public static float	vol_music = 1.0f;
	public static float	vol_effect = 1.0f;
	
	public const	string	FB_APP_REQUEST = "Let's Play Nimblebirds!";
	public const	string	FB_FEED_URL_YTB = "http://youtu.be/example";
	public const	string	FB_FEED_LINK_NAME = "The hardest game ever";
	public const	string	FB_FEED_CAPTION = "If you are fascinated by this game , you'll be crazy.";
	public const	string	FB_FEED_DESCRIPTION = "NimbleBirds";
	public static bool	bFBinit = false;									// FB로그인 한 상태인지 체크
	
	//. 구글 평점
	public const	string	APP_URL_ANDROID = "market://details?id=com.example.game";
	public const	string	APP_URL_IOS = "asdfasdf";
	public const	string	APP_URL_HELP = "http://help.example/game/";
	public const	string	APP_URL_FB  = "https://www.facebook.com/pages/ExampleGame/000000000000000";
	
	public static void OpenUrlAppMarket() {
		Application.OpenURL(APP_URL_ANDROID);
	}
	
	private string GetAndroidSystemLanguage(){
		string language = Application.systemLanguage.ToString();
		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass cls_Locale = new AndroidJavaClass("java/util/Locale");
			AndroidJavaObject obj_Locale = cls_Locale.CallStatic<AndroidJavaObject>("getDefault");
			return obj_Locale.Call<string>("toString");
		}
		return language;
	}

	public static int		time_fix = 0;			//. TimeManager로 에뮬을 잡고싶지 않아 추가
	public static int		time = 0;				// 0 : 무효값
	public static int		sTime = 0;			//. 디바이스의 시간, 로드 시에 구한다.

	public static	float	FRAME {
		get {
			return (Time.deltaTime + Time.smoothDeltaTime + Time.fixedDeltaTime )/3.0f;
		}
	}
	
	public static	byte[]		array;		//. 한번 할당하면 지우지 않아. null 체크가 필요해지면, init 호출 및 읽어오기 매번
	public static	int			idx = 0;
	
	public static	int			AD_COUNT_SHOW = 4;
	
	public static void saveDataMeta(META_DATA_INDEX midx, int val1, int val2) {
		int	i = (int)midx;
		switch(midx) {
		case META_DATA_INDEX.CoinCount:
			array[i] = (byte)val1;
			break;
		case META_DATA_INDEX.ChapterCount:
			array[i] = (byte)val1;
			break;
		case META_DATA_INDEX.BitFlag:
			switch(val1) {
			case 0:		//. is10skip
			case 1:		//. ?
			case 2:		//. is no_retry
				if( val2 > 0) {
					array[i] |= (byte)(1 << val1);
				} else {
					array[i] &= (byte)~(1 << val1);
				}
				break;
			}
			break;
		}

	}
	public static void saveChapterData(int nChap, CHAP_DATA_INDEX cidx, STAGE_BIT_SPEC bit_index,bool bFlag) {
		//.	---
		//. META_data[ 3 bytes : 시작 ] + 챕터당 17 bytes 차지
		//.	---
		int		i = 3;	//. sizeof META_data : 1 + 1 + 1 = 3 bytes
		i += 17 *(nChap-1);
		switch(cidx) {
		case CHAP_DATA_INDEX.isOwnNextStage:
			array[i] = (byte)(bFlag ? 1:0);
			break;
		case CHAP_DATA_INDEX.stage1: case CHAP_DATA_INDEX.stage2: case CHAP_DATA_INDEX.stage3: case CHAP_DATA_INDEX.stage4:
		case CHAP_DATA_INDEX.stage5: case CHAP_DATA_INDEX.stage6: case CHAP_DATA_INDEX.stage7: case CHAP_DATA_INDEX.stage8:
			i += (int)cidx;			//. i : base_of_chapter + stage
			switch(bit_index) {
			case STAGE_BIT_SPEC.isStageOpened: case STAGE_BIT_SPEC.isClearBigBird:
				if( bFlag) {
					array[i] |= (byte)(1 << (int)bit_index);
				} else {
					array[i] &= (byte)~(1 << (int)bit_index);
				}
				break;
			case STAGE_BIT_SPEC.cp1: case STAGE_BIT_SPEC.cp2: case STAGE_BIT_SPEC.cp3: case STAGE_BIT_SPEC.cp4:
			case STAGE_BIT_SPEC.coin1: case STAGE_BIT_SPEC.coin2: case STAGE_BIT_SPEC.coin3: case STAGE_BIT_SPEC.coin4:
				i++;
				if( bFlag) {	// 주워먹은 아이템
					array[i] |= (byte)(1 << ((int)bit_index - (int)STAGE_BIT_SPEC.cp1));
				} else {
					array[i] &= (byte)~(1 << ((int)bit_index - (int)STAGE_BIT_SPEC.cp1));
				}
				break;
			}
			break;
		}
		printArray();
	}

	public static void printArray() {
		string str = string.Empty;
		str += "  coin:" + array[0].ToString();
		str += ", chap:" + array[1].ToString();
		str += ", flag:" + array[2].ToString();
		str += "\r\n";
		for(int i = 3; i < array.Length; i++) {
			if( ((i-3)%17) == 0) {
				str += "  /  ";
			} else if( ((i-3)%17) %4 == 0) {
				str +=" ";
			}
			str += array[i].ToString();
		}
	}
	
	//. 배열을 얻습니다.
	public static byte[] init(int size) {
		array = new byte[size];
		return array;
	}
	//. 정확한 사이즈가 지정되어 있어야 합니다.
	public static void setSerialize(byte[] _array) {
		if( _array != null) {
			array = _array;
		}
		
		printArray();
	}
	
	//. 정확한 사이즈가 지정되어 있어야 합니다.
	//. 사용처 : 데이터로 다시 변환합니다.
	public static void setArray(byte[] _array) {
		array = _array;
	}
	//. 정확한 사이즈가 지정되어 있어야 합니다.
	//. 사용처 : 대량의 바이트 정보를 한꺼번에 저장 합니다.
	public static byte[] getArray() {
		return array;
	}

	public static void ReceiveData() {
	}
	
	public static void setCurrentTime() {
	}
	
	public static void LoadData() {
		string strLoad = PlayerPrefs.GetString("serialData", string.Empty);
		if( strLoad.CompareTo(string.Empty) == 0) {
			init(71);
			time_fix = 0;
		} else {
			char[] charr = strLoad.ToCharArray();
			init(charr.Length);		//. 사이즈 수정이 지속적으로 이루어지고, 버젼업에 따른 사이즈 변경을 일관되게 대응한다
			for(int i = 0; i < charr.Length; i++) {
				array[i] = (byte)charr[i];
			}

			time_fix = 0;
			time_fix |= (( 0xFF & array[0])+(( 0xFF & array[1])<< 8)+(( 0xFF & array[2])<<16)+(( 0xFF & array[3])<<24));
		}

		byte[] back_up_array = array;
		if( sTime > time_fix) {
			time_fix = sTime;
			array = back_up_array;
		} else {
			back_up_array = array;
		}
	}
	
	public static void saveDataOnDevice() {
		string	str = string.Empty;
		for( int i =0; i<array.Length;i++) {
			str += (char)array[i];
		}
		PlayerPrefs.SetString("serialData", str);
	}

}
