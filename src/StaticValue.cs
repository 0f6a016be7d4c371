/*
 * Collects the game's fixed configuration as constants and static fields on AppConfig, plus a
 * string-keyed texture cache and a small read-only record of a key, a GameObject and a message
 * name. AppConfig holds only const and static members, read through the type name without an
 * instance. A few of its members (the screen size properties, GM, MAINROOT, MAINCAMERA) do a live
 * lookup on every read, so their answers follow the current scene state and tagged objects. Its
 * static bool fields are shared, mutable process-wide state that any code may flip at run time.
 * DataManager is filled with setDatas, queried with getDatas or isData, and emptied piecewise or
 * wholesale by Unload; a wholesale unload leaves that instance unable to cache again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

/// <summary>
/// Every member is const or static. Const values are copied into the code that uses them at compile
/// time, so changing one takes a rebuild, while a static field holds one shared run-time value.
/// </summary>
public class AppConfig
{
	/// <summary>
	/// kPROJECT and kPROJECTFOLDER are set independently: switching kPROJECT to another PROJECT
	/// value leaves every "Project/Money/..." path below unchanged unless kPROJECTFOLDER is edited
	/// too.
	/// </summary>
	public const PROJECT kPROJECT = PROJECT.MONEY;

	/// <summary>
	/// Being const, a check on this flag is settled at compile time, so the branch it guards is
	/// unreachable while the value is false rather than being switched at run time.
	/// </summary>
	public const bool isDEVELOP_MODE = false; //		xcode用。リリースビルド以外はtrue

	public const string kTEST_BUILD_VERSION = "20150409_005";
	/// <summary>
	/// Unlike the const fields, kAPPID and the strings and bools that follow are static fields, so
	/// any code can reassign them at run time and every later reader sees the new value.
	/// </summary>
	public static string kAPPID = "101";
	public static string kAdjustAppid_ios = "YOUR_ADJUST_APP_TOKEN_IOS";
	public static string kAdjustAppid_and = "YOUR_ADJUST_APP_TOKEN_ANDROID";
	public static string kAdjustApp_StartApp_ios = string.Empty;
	public static string kAdjustApp_StartApp_and = string.Empty;
	public static string kAdjustApp_Event_ios = "YOUR_ADJUST_EVENT_TOKEN_IOS";
	public static string kAdjustApp_Event_and = "YOUR_ADJUST_EVENT_TOKEN_ANDROID";
	public static string kAdjustApp_Coin_ios = "YOUR_ADJUST_COIN_TOKEN_IOS";
	public static string kAdjustApp_Coin_and = "YOUR_ADJUST_COIN_TOKEN_ANDROID";
	public static bool IsBGDownloadEveryTime = true;
	public static bool IsUseEncryptImg = true;

    /// <summary>
    /// Folder segment spliced into the Project/... resource paths below; for example
    /// STR_PATH_PREFABS_PROJECT becomes "Project/Money/Prefabs".
    /// </summary>
    public const string kPROJECTFOLDER = "Money";

    // アゲハプロジェクト解像度 (アスペクト比: 3:2)
    private const float kSC_3_2_WIDTH = 960;
    private const float kSC_3_2_HEIGHT = 640;

    // アスペクト比: 16:9
    private const float kSC_16_9_WIDTH = 1136;
    private const float kSC_16_9_HEIGHT = 640;

    /// <summary>
    /// Picks the design width from the game manager's scene state at the moment of reading: no
    /// manager yields 1136, the STORY scene yields 960 (960 by 640 is 3:2), and every other state
    /// yields 1136 (1136 by 640 is about 1.775, close to 16:9's 1.778). GM() is called up to twice
    /// per read, so two reads can differ if the scene state changes between them.
    /// </summary>
    public static float kSC_WIDTH
    {
        get
        {
            return (GM() == null) ? kSC_16_9_WIDTH :
                   (GM().eSceneState == csGameManager.SceneState.STORY) ? kSC_3_2_WIDTH : kSC_16_9_WIDTH;
        }
    }

    /// <summary>
    /// Uses the same three cases as kSC_WIDTH, but both aspect ratios share a height of 640, so
    /// this returns 640 whichever branch is taken.
    /// </summary>
    public static float kSC_HEIGHT
    {
        get
        {
            return (GM() == null) ? kSC_16_9_HEIGHT :
                   (GM().eSceneState == csGameManager.SceneState.STORY) ? kSC_3_2_HEIGHT : kSC_16_9_HEIGHT;
        }
    }

	public static string getDevice()
	{
		return "A";
	}

	public static string getBundleEx()
	{
		return "zap";
	}

	/// <summary>
	/// Each get builds a new Vector3, and Vector3 is a struct, so callers get their own copy and
	/// changing it affects no other caller. A scale of 1 on every axis leaves a hovered button at
	/// its normal size.
	/// </summary>
	public static Vector3 BUTTON_HOVER_SCALE
	{
		get
		{
			return new Vector3(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Shrinks x and y to 95 percent while z stays 1, so a 100 by 40 button draws as 95 by 38 while
	/// pressed.
	/// </summary>
	public static Vector3 BUTTON_PRESSED_SCALE
	{
		get
		{
			return new Vector3(0.95f, 0.95f, 1f);
		}
	}

	public static float BUTTON_SCALE_DURATION
	{
		get
		{
			return 0.2f;
		}
	}

	public static Vector3 OUT_OF_VIEW_POS
	{
		get
		{
			return new Vector3(0f, 0f, -1000f);
		}
	}

	public static Vector3 PLAYER_POS
	{
		get
		{
			return new Vector3(-1.5f, -1f, 0f);
		}
	}

	/// <summary>
	/// A grey of 0.7 on each of red, green and blue; this three-argument Color constructor sets
	/// alpha to 1.
	/// </summary>
	public static Color INVALID_COLOR
	{
		get
		{
			return new Color(0.7f, 0.7f, 0.7f);
		}
	}

	/// <summary>
	/// Fetches the csGameManager through SingletonMonoBehaviour on every call. kSC_WIDTH and
	/// kSC_HEIGHT test its result against null before reading eSceneState, so a null here falls
	/// back to the 16:9 size.
	/// </summary>
	public static csGameManager GM()
	{
		return SingletonMonoBehaviour<csGameManager>.ShareInstance<csGameManager>();
	}

	/// <summary>
	/// Searches for an object tagged TAG_MAINROOT on every call, with no caching; Unity returns
	/// null when no active object carries the tag.
	/// </summary>
	public static GameObject MAINROOT()
	{
		return GameObject.FindGameObjectWithTag(TAG_MAINROOT);
	}

	/// <summary>
	/// Needs an active object tagged TAG_MAINCAMERA: when the search returns null the GetComponent
	/// call throws, and when the found object has no Camera the result is null.
	/// </summary>
	public static Camera MAINCAMERA()
	{
		return GameObject.FindGameObjectWithTag(TAG_MAINCAMERA).GetComponent<Camera>();
	}

	/// <summary>
	/// Appends a subfolder with a trailing slash to Unity's per-app temporary cache path, so a file
	/// name can be added directly, as in the returned path plus "a.png".
	/// </summary>
	public static string GetTempFolderPath()
	{
		return Application.temporaryCachePath + "/imagecache/";
	}

	public const string	kTEST_LOGINID = "";

	public const string	kTEST_LOGINPW = "";

	public const string kTEST_USERID = "";
	
	public const string kLANGUAGE = "JP";
	
	// リリースではfalse
	public const bool isDEBUGMODE = false;

    /// <summary>
    /// NONE comes first, so default(PROJECT) and an unset field of this type read as NONE rather
    /// than as one of the named projects.
    /// </summary>
    public enum PROJECT
    {
        NONE,
        THIEF,
        MONEY,
        DETECT,
        DETECT2,
    }

    // URLスキーム
    public const string SCHEME_IOS = "com-example-lovegame-0002://";
    public const string SCHEME_ANDROID = "examplemoneystory://";

    // APIアクセスURL⇒ポート番号（例：http://localhost:3002）等は付けないで下さい。
    public const string URL_RELEASE = "https://native-moneystory.example";
    public const string URL_DEBUG = "http://debug.moneystory.example";
    public const string URL_DEVELOP = "http://develop.moneystory.example";
    /// <summary>
    /// Selects the base address used as the current server; since it is const, moving to URL_DEBUG
    /// or URL_DEVELOP takes a rebuild, and this class offers no run-time switch.
    /// </summary>
    public const string URL_CURRENT = URL_RELEASE;
    /// <summary>
    /// Starts with a slash, so appending it to a base address that ends without one gives a single
    /// separator.
    /// </summary>
    public const string URL_STOREGE = "/storage/ongoingResource/";

    // URL（お問い合わせ・利用規約等）
    public const string FAQ_URL_TERMS = "web://terms";
    public const string FAQ_URL_PRIVACY = "web://privacy";
    public const string FAQ_URL_INQUIRY = "web://inquiry";
    public const string FAQ_URL_TOKUSHO = "web://tokusho";
    public const string URL_APPICON = "https://lh5.ggpht.com/C2mTkC09zYxrsFiNx8lYYL7ODa1G09F3NeUZQbqTNMRogym_U78GIBTYdIuct4V4jwE=w124";

	// Public key
	public const string PUBLIC_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY" ;

	
	// TAG設定
		// DontDestroyOnLoad設定されるGameObject
			// MainLand
		public const string TAG_MAINLAND = "MainLand";
			// iPhoneRoot
		public const string TAG_MAINROOT = "MainRoot";
			// MainContent
		public const string TAG_MAINNCONTENT = "MainContent";
			// リストパネル
		public const string TAG_DRAGPANEL = "DragPanel";
			// ゲームマネージャー
		public const string TAG_GAMEMANAGER = "GameManager";
			// メインカメラ
		public const string TAG_MAINCAMERA = "MainCamera";
			// iOSフレーム
		public const string TAG_IOSFRAME = "iOSframe";
			// 画像ダウンローダー
		public const string TAG_IMGDOWNLOADER = "ImageDownloader";
			// フロントパネル
		public const string TAG_FRONTPANEL = "FrontPanel";

			// DontDestroyOnLoad設定されないGameObject
				// デフォルトUIカメラ
		public const string TAG_DEFAULT_MAINCAMERA = "DefaultMainCamera";
			// 左下
		public const string TAG_ANC_LEFTBOTTOM = "AncLeftBottom";
		// ストーリーコンテンツのトップ
		public const string TAG_3D_CONTENT_TOOR = "3DContentRoot";
		// ゾンビコンテンツ
		public const string TAG_ZOMBIECONTENT = "ZombieContent";
		// ローディング
		public const string TAG_LOADING = "Loading";

	// レイヤー設定
		// タッチイベント受信用のレイヤー名
	public const string LAYER_2DROOT = "2DRoot";
	/// <summary>
	/// These layer names are plain strings with no tie to the index constants below; a rename in
	/// the project's layer settings has to be matched here by hand.
	/// </summary>
	public const string LAYER_3DROOT_CONTENT = "3DRoot Content";
	public const string LAYER_2DROOT_BACK = "2DRoot Background";

	// タッチイベント受信用のレイヤー番号
	public const int LAYER_2DROOT_IDX = 8;
	/// <summary>
	/// Indices 8 to 12 fall in Unity's user-defined layer range, which starts at 8. A layer mask
	/// for one index is 1 shifted left by it, e.g. LAYER_3DROOT_IDX gives 1 &lt;&lt; 10 = 1024.
	/// </summary>
	public const int LAYER_2DROOT2_IDX = 9;
	public const int LAYER_3DROOT_IDX = 10;
	public const int LAYER_3DROOTCONTENT_IDX = 11;
	public const int LAYER_2DROOTBACKGROUND_IDX = 12;	// ページャ用レイヤー


	// オープニング	movie
	public const string kOPENING_FILENAME = "op.mp4";
	// エンコードキー
	public const string ENC_KEY = "YOUR_ENCRYPTION_KEY";

	//
	// 送信・監視
	//
	public const string kEV_COIN_REFRESH = "kobcoinrefresh";

	//
	// Adjust event tokens

	public const int ART_DAU = 1516;		// デイリーユーザー

	//
	// サンプルストーリー設定定数
	//
	public const int STR_TUTO_BG_SIZE = 2;	//	背景レイヤー最大数
	/// <summary>
	/// The tutorial limits are all 2 except the UI count of 1, and sit below the API-bound
	/// STR_*_SIZE values further down, such as 7 character layers against 2 here.
	/// </summary>
	public const int STR_TUTO_CH_SIZE = 2;	//	キャラレイヤー最大数
	public const int STR_TUTO_EF_SIZE = 2;	//	エフェクトレイヤー最大数
	public const int STR_TUTO_EF_CG_SIZE = 2;	//	エフェクトCGレイヤー最大数
	public const int STR_TUTO_EF_BG_SIZE = 2;	//	エフェクトバックレイヤー最大数
	public const int STR_TUTO_EF_FRONT_SIZE = 2;	//	エフェクトフロントレイヤー最大数
	public const int STR_TUTO_BTN_SIZE = 1;	//	UIレイヤー最大数


	//
	// ストーリー設定定数
	//
	public const string STR_STORY_USERNAME1 = "USERNAME1";		// NGワードに登録されていない名前
	public const string STR_STORY_USERNAME2 = "USERNAME2";		// NGワードに登録されていない名前
	public const string STR_STORY_DEFAULT_SHADER = "Default";	// 使用してはいけないShader名
	public const string STR_STORY_DEFAULT_SHADER_NAME = "Custom/SixDoubtsBlur";	// 使用してはいけないShader名

	public const string STR_FILE_TYPE_ZMG = "zmg";

	public const string STR_WWW_FILE_ROOT = "file://";

	public const int STR_U_IMG_NO_HEROINE = 100;	// キャラは101以降を指定する必要がある

	//
	// APIで指定されているストーリー定数
	//
	public const int STR_HEROINE_SIZE = 1;	//	ヒロイン最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_BG_SIZE = 2;		//	背景レイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_CH_SIZE = 7;		//	キャラレイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_EF_SIZE = 6;		//	エフェクトレイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_EF_CG_SIZE = 4;	//	エフェクトCGレイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_EF_BG_SIZE = 2;	//	エフェクトバックレイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_EF_FRONT_SIZE = 3;	//	エフェクトフロントレイヤー最大数(個数に注意:変更時はサーバー修正要)
	public const int STR_BTN_SIZE = 0;		//	UIレイヤー最大数(個数に注意:変更時はサーバー修正要)

	//	ドビンヒント
	public const string STR_DOUBT_HINT_CODE = "@d:@";	// ヒント置換コードは、数値も含めて全て半角
	public const string STR_REGEX_CODE = "@[f:][0-9]+@";	// ヒント置換コードの正規表現
	/// <summary>
	/// In this ordinary C# string each doubled backslash becomes one, giving the pattern
	/// \[[0-9A-F]+\]. It matches uppercase codes of any length such as STR_RED_COLOR_CODE
	/// "[FF0000]", but not lowercase "[ff0000]" or "[]".
	/// </summary>
	public const string STR_REGEX_COLOR_CODE_S = "\\[[0-9A-F]+\\]";	// 色付き文字列の色指定コードの正規表現
	/// <summary>
	/// Matches only the literal three characters "[-]", the code that closes a colored run.
	/// </summary>
	public const string STR_REGEX_COLOR_CODE_E = "\\[-\\]";	// 色付き文字列の色戻し指定コードの正規表現

	/// <summary>
	/// All three color codes fit STR_REGEX_COLOR_CODE_S, being six uppercase hex digits in
	/// brackets.
	/// </summary>
	public const string STR_DEFULAT_COLOR_CODE = "[000000]";	// デフォルトの文字色置換コードは、数値も含めて全て半角
	public const string STR_RED_COLOR_CODE = "[FF0000]";	// 赤色の文字色置換コードは、数値も含めて全て半角
	public const string STR_BLUE_COLOR_CODE = "[0000FF]";	// 青色の文字色置換コードは、数値も含めて全て半角

	public const string STR_BOLD_START_CODE = "@b:@";	// 太字開始指定コードは、数値も含めて全て半角
	public const string STR_BOLD_END_CODE = "@/b:@";	// 太字終了指定コードは、数値も含めて全て半角
	public const string STR_BOLD_START_ORG_CODE = "[b]";	// 太字開始指定コードは、数値も含めて全て半角
	public const string STR_BOLD_END_ORG_CODE = "[/b]";	// 太字終了指定コードは、数値も含めて全て半角
	public const string STR_REGEX_BOLD_START_CODE = "\\[b\\]";	// 太字開始指定コードは、数値も含めて全て半角
	public const string STR_REGEX_BOLD_END_CODE = "\\[/b\\]";	// 太字終了指定コードは、数値も含めて全て半角

	// シーン配置情報配置タイプ
	public const string STR_SCENE_POSITION_TYPE_MESSAGE = "M";		// メッセージ基準
	public const string STR_SCENE_POSITION_TYPE_IMAGE = "I";		// 画像配置基準
	public const string STR_SCENE_POSITION_TYPE_MESSAGE_RELATIVE = "D";	// メッセージ基準(相対)
	public const string STR_SCENE_POSITION_TYPE_TARGET = "T";		// ターゲット基準
	public const string STR_SCENE_POSITION_TYPE_FACE = "F";			// 顔パーツ基準
	/// <summary>
	/// There are seven numbered face anchors, img1_f to img7_f, the same count as STR_CH_SIZE (7);
	/// changing one count does not change the other.
	/// </summary>
	public const string STR_SCENE_POSITION_TYPE_IMG1FACE = "img1_f";
	public const string STR_SCENE_POSITION_TYPE_IMG2FACE = "img2_f";
	public const string STR_SCENE_POSITION_TYPE_IMG3FACE = "img3_f";
	public const string STR_SCENE_POSITION_TYPE_IMG4FACE = "img4_f";
	public const string STR_SCENE_POSITION_TYPE_IMG5FACE = "img5_f";
	public const string STR_SCENE_POSITION_TYPE_IMG6FACE = "img6_f";
	public const string STR_SCENE_POSITION_TYPE_IMG7FACE = "img7_f";

	// コイン識別サフィックス
	public const string STR_COIN_IDENTITY_NORMAL = "NR";
	/// <summary>
	/// "NR" here is also the value of STR_MONEY_STORY_ROUTE_END_TYPE_NORMAL, so a coin code and a
	/// route code cannot be told apart by the string alone.
	/// </summary>
	public const string STR_COIN_IDENTITY_NORMALSALE = "NS";
	public const string STR_COIN_IDENTITY_FIRSTLIMIT = "FL";
	public const string STR_COIN_IDENTITY_DATLIMIT = "DL";

	// 解答篇　サイドストーリー状態
	public const string STR_KAITOU_STORY_SIDE_STATUS_LOCK = "L";	// 再生完了(開放情報ダイアログを閉じていない状態)
	/// <summary>
	/// Letter codes overlap across groups: "N" is SIDE_STATUS_NEW, CLEAR_TYPE_NORMAL,
	/// STORY_TYPE_NORMAL and MONEY_STORY_STAGE_STATUS_NOPLAY, and "L" is both SIDE_STATUS_LOCK and
	/// DETECT_STORY_STAGE_STATUS_LOCK, so a stored code has meaning only together with the field it
	/// came from.
	/// </summary>
	public const string STR_KAITOU_STORY_SIDE_STATUS_OPEN = "U";	// 再生完了
	public const string STR_KAITOU_STORY_SIDE_STATUS_READED = "R";	// 再度再生したサイドストーリー
	public const string STR_KAITOU_STORY_SIDE_STATUS_NEW = "N";	// 未再生
	// NOTE: eStage.status は KAITOU_STORY_NEXT と入れ替え
	public const string STR_KAITOU_STORY_SIDE_STATUS_MISSION = "M";	// 解答篇　条件を満たしている状態

	public const string STR_KAITOU_STORY_CLEAR_TYPE_PERFECT = "P"; 	// 捜査完了	
	public const string STR_KAITOU_STORY_CLEAR_TYPE_FAIL = "F";			// 捜査未完
	public const string STR_KAITOU_STORY_CLEAR_TYPE_NORMAL = "N";		// クリア済み

	// 解答篇　次の解答篇状態
	public const string STR_KAITOU_STORY_TYPE_NORMAL = "N";	// 特に条件は無し
	public const string STR_KAITOU_STORY_TYPE_REMIND = "R";	// アイテム取得済みの時だけ
	public const string STR_KAITOU_STORY_TYPE_SUB = "S";		// サイトストーリーへ飛ぶ
	public const string STR_KAITOU_STORY_MISSION_TYPE_SIDE = "SS";		// サイトストーリーミッション
	public const string STR_KAITOU_STORY_MISSION_TYPE_POINT = "IC";		// 個性値依存のミッション



	// マネーストーリーマップ開放状態
	public const string STR_MONEY_STORY_MAP_VIEW_STATUS_OK = "V";	// 表示OK
	public const string STR_MONEY_STORY_MAP_VIEW_STATUS_NG = "Z";	// 表示NG(次パートからの解放で非表示状態)
	

	// マネーストーリーステージ状態
	public const string STR_MONEY_STORY_STAGE_STATUS_NOPLAY = "N";	// 未プレイ
	public const string STR_MONEY_STORY_STAGE_STATUS_CLEAR = "Y";		// 閲覧済


	// マネーストーリーエンディング状態
	public const string STR_MONEY_STORY_END_TYPE_GOOD_END = "GE";			// GoodEnd獲得済み
	/// <summary>
	/// "BB" for a bad end here is the same string as STR_DETECT_STORY_STAGE_END_TYPE_BAD.
	/// </summary>
	public const string STR_MONEY_STORY_END_TYPE_GOOD_MAIN = "GM";		// 解答篇(メインストーリー)ストーリー閲覧済み
	public const string STR_MONEY_STORY_END_TYPE_GOOD_SUB = "GS";			// 解答篇(サブストーリー)ストーリー閲覧済み
	public const string STR_MONEY_STORY_END_TYPE_BAD = "BB";					// BadEndストーリー閲覧済み
	public const string STR_MONEY_STORY_END_TYPE_NORMAL = "NN";				// NormalEndストーリー閲覧済み
	public const string STR_MONEY_STORY_END_TYPE_DOBON = "DD";				// DOBONエンド閲覧済み
	/// <summary>
	/// Held as the string "99", not an int, so it compares against text codes; a numeric comparison
	/// needs the other side parsed first.
	/// </summary>
	public const string STR_MONEY_STORY_END_TYPE_DOBON_NUM = "99";			// DOBONエンドの数字判定値
	public const string STR_MONEY_STORY_END_TYPE_ANOTHER = "AR";			// ANOTHERエンド閲覧済み
	public const string STR_MONEY_STORY_ROUTE_END_TYPE_NORMAL = "NR";		// ルートエンド:ノーマル:個性の値が達していないクリア状態
	public const string STR_MONEY_STORY_ROUTE_END_TYPE_GOODEND = "EM";	// ルートエンド:エンドマスター(ノーマル・解答篇・サブクリア済み)
	public const string STR_MONEY_STORY_ROUTE_END_TYPE_GOOD_ALL = "AC";	// ルートエンド:オールクリア(ノーマル・解答篇・サブクリア済み・個性値カンスト)
	public const string STR_MONEY_STORY_ROUTE_END_TYPE_ALL = "ED";		// ルートエンド:エンドマスター(ノーマル・ドボン・アナザークリア済み)
	public const string STR_MONEY_STORY_ROUTE_END_TYPE_NOEF = "XX";		// ルートエンド:終了フレーム未達状態



	public const int STR_DETECT_U_CHAR_NO_MAIN = 100;
	public const int STR_DETECT_U_CHAR_NO_HEROINE = 13;



	// 捜スト新規追加設定
	public const string STR_DETECT_STORY_STAGE_STATUS_LOCK = "L";
	public const string STR_DETECT_STORY_STAGE_STATUS_UNREAD = "U";
	public const string STR_DETECT_STORY_STAGE_STATUS_READING = "R";
	public const string STR_DETECT_STORY_STAGE_STATUS_UNSOLVING = "S";
	public const string STR_DETECT_STORY_STAGE_STATUS_CLEAR = "C";
	public const string STR_DETECT_STORY_STAGE_END_TYPE_GOOD = "GG";
	public const string STR_DETECT_STORY_STAGE_END_TYPE_BAD = "BB";


	// 捜スト新規追加設定	（クリア条件）
	public const char STR_DETECT_STORY_STAGE_CONDITION_SEPARATED = ':';
	/// <summary>
	/// A char constant, usable directly with string.Split or IndexOf; the keywords below are
	/// lowercase, so an ordinal comparison will not match "Level".
	/// </summary>
	public const string STR_DETECT_STORY_STAGE_CONDITION_LEVEL = "level";
	public const string STR_DETECT_STORY_STAGE_CONDITION_PT = "point";
	public const string STR_DETECT_STORY_STAGE_CONDITION_CLEAR = "clear";


	// ステージグループ
	public const string STR_DETECT_STORY_STAGE_PAGEGROUP_MAIN = "M";
	public const string STR_DETECT_STORY_STAGE_PAGEGROUP_SUB = "S";

	public const string STR_DETECT_STORY_STAGE_PROGRESSGROUP_DEFAULT = "D";
	public const string STR_DETECT_STORY_STAGE_PROGRESSGROUP_PACKAGE = "P";


	// NEW表示用
	public const string kUSERKEY_DETECT_NEW_STAGE = "kuserkeydetectnewstage";

	// シーンタイプ
	public const string STR_DETECT_STORY_SCENE_TYPE_NORMAL = "scene";
	public const string STR_DETECT_STORY_SCENE_TYPE_SUSPECT = "suspect";
	public const string STR_DETECT_STORY_SCENE_TYPE_LIAR = "liar";



	// パラメータ定義
	public const float MAX_FRAME_ANIMATION_MOUSE = 15;
	/// <summary>
	/// Both are negative z values, with the camera at -680 lying 478 units further along z than the
	/// first image at -202.
	/// </summary>
	public const float DEFAULT_IMG1_Z = -202f;
	public const float DEFAULT_CAM	= -680f;
	public const int DEFAULT_FONT_SIZE = 35;
	/// <summary>
	/// 2304 by 1536 is a ratio of 1.5, the same 3:2 as the 960 by 640 story screen, and 2.4 times
	/// its size on each axis.
	/// </summary>
	public const int BG_WIDTH = 2304;
	public const int BG_HEIGHT = 1536;
	public const int BG_MAX_WIDTH = 2304;
	/// <summary>
	/// 1024 by 682 is close to 3:2; 1024 / 1.5 is 682.67, taken down to 682.
	/// </summary>
	public const int EF_CG_WIDTH = 1024;
	public const int EF_CG_HEIGHT = 682;
	/// <summary>
	/// 0.6666 is 2/3 cut short at four places, the same figure as 640 / 960 from the 3:2 screen.
	/// </summary>
	public const float PORTRATE_SCALE = 0.6666f; // 縦横比
	public const float FOV_FIX_SCALE = 1.12092f;

	// 音量
	public const float BGM_VOLUME_DEFAULT = 1.0f;
	/// <summary>
	/// The option volume of 0.4 is below the default of 1.0; both are separate from the
	/// saved-setting defaults kSETTING_DEFAULT_BGM and kSETTING_DEFAULT_SE, each 0.5.
	/// </summary>
	public const float BGM_VOLUME_OPTION = 0.4f;

	/// <summary>
	/// Adding one to Int32.MaxValue in C#'s default unchecked arithmetic wraps to Int32.MinValue,
	/// so any count increased against this limit has to be compared before it is incremented.
	/// </summary>
	public const int DEFAULT_DOUBTCNT_MAX = Int32.MaxValue;

	/// <summary>
	/// A lone line feed rather than Environment.NewLine, so the value is the same on every
	/// platform.
	/// </summary>
	public const string STR_NEWLINE = "\n";

	/// <summary>
	/// "N" and "F" repeat letters used by other status groups, so these three are meaningful only
	/// as doubt results.
	/// </summary>
	public const string STR_DOUBT_SECCESS = "D";
	public const string STR_DOUBT_NEUTRAL = "N";
	public const string STR_DOUBT_FAIl = "F";

	// 特別処理コマンド文字列
	public const string STR_IGNORE = "IGNORE";
	public const string STR_NONE = "NONE";
	public const string STR_BLANK = "BLANK";

	// コール特別コマンド
	public const string STORY_BLACK_IMAGE = "BLK";

	// ストーリー現在再生状態
	public static bool IsStartCurrentScene = false;

	// ストーリースピード
	public const int STORY_PLAY_SPEED_HIGH = 35;
	public const int STORY_PLAY_SPEED_LOW = 20;

	// ストーリーオートスピード
	public const float STORY_PLAY_AUTO_INTERVAL_HIGH = 0.5f;
	/// <summary>
	/// The faster auto setting has the shorter wait: HIGH pauses 0.5 against LOW's 1.5, three times
	/// as long.
	/// </summary>
	public const float STORY_PLAY_AUTO_INTERVAL_LOW = 1.5f;

	// コントロールディレイ
	public const float STORY_PLAY_CONTROLL_AUTO_DELAY = 0.5f;	// オート時の遅延
	public const float STORY_PLAY_CONTROLL_AUTO_NO_DELAY = 0f;	// オートでない時の遅延

	// ストーリーリソース複数DL最大
	public const int STORY_RESOURCES_MULTIPLE_DOWNLOAD_MAX_CNT = 1;

	// ソースコードなど
		// .Zxt拡張子
	public const string ZXT_FILEEXTENSION = ".zxt";

	//	ストーリー用フォルダ
		// [プレイベース版]
	public const string STR_BG = "BG";
	/// <summary>
	/// Const string concatenation is evaluated at compile time, so STORY_BG is "BG/" and follows
	/// any edit to STR_BG; the same holds for the three pairs below.
	/// </summary>
	public const string STORY_BG = STR_BG + "/";

	public const string STR_CHAR = "CHAR";
	/// <summary>
	/// STORY_HEROINE below spells "CHAR/" out as its own literal, so a change to STR_CHAR alters
	/// STORY_CHAR but not STORY_HEROINE.
	/// </summary>
	public const string STORY_CHAR = STR_CHAR + "/";

	public const string STR_EFFECT = "EF";
	public const string STORY_EFFECT = STR_EFFECT + "/";

	public const string STR_BTN = "BTN";
	public const string STORY_BTN = STR_BTN + "/";

		// [ダウンロード版]
	public const string STORY_HEROINE = "CHAR/";
	public const string STORY_CHARICON = "CharIcon/";
	public const string STORY_END_EFFECT = "STEND/";
	public const string STORY_TITLE = "TITLES/";
	public const string STORY_THUMB = "THUMB/";
	public const string STORY_LOGINBONUS = "LOGINBONUS/";

	public const string STORY_STAFFROLL = "STAFFROLL/";
	public const string STORY_MAP = "MAP/";
	public const string STORY_MAP_FILENAMEHEAD = "Episode";

	// セーブデータ
		// .Ztx拡張子
	public const string SAVE_FILEEXTENSION = ".ztx";
		
		// 各種データ保存用（無暗号：主にストーリー進行状況、ストーリー状態）
	public const string SAVE_STORYSTATUS_FILENAME = "st.ztx";
		
		// 再生情報データ保存用（無暗号：次・前の情報）
	public const string SAVE_CURRENTSTORY_FILENAME = "cs.ztx";

		// チュートリアル保存用
	public const string SAVE_TUTORIAL_FILENAME = "tt.ztx";

	// 値特別処理コマンド
	public const char C_SUBVALUE_START = '(';
	public const char C_SUBVALUE_END = ')';
	public const char C_SUBVALUE_SET = '=';
	public const char C_SUBVALUE_SEPARATED = ',';

	// ショップ購入
	public static bool IsShowMyDebugLog = false;
	public const int SHOP_GEM_MAXCOUNT = 6;
	public const int SHOP_ITEM_MAXCOUNT = 999;

	// ショップ購入アイテム区分
	public const string STR_SHOP_ITEM_IDENTITY_GENERAL = "G";
	public const string STR_SHOP_ITEM_IDENTITY_DIRECT = "D";
	public const string STR_SHOP_ITEM_IDENTITY_PACKAGE = "P";
	/// <summary>
	/// The item id is the string "10000", so it equals only an id held as text, not the int 10000.
	/// </summary>
	public const string STR_SHOP_ITEM_ITEM_ID_HP = "10000";

	// 引き継ぎ機種変更肯定TODAY確認デバッグ
	public static bool IsShowDebugLogsLog = false;
	public static bool IsSendTestAPI = false;
	public const long OPTION_MOVEDEVICE_AUTHCODE_CONST = 666666666;	// 確認コード共通値
	public const int OPTION_MOVEDEVICE_PW_LENGTH = 4;			// 引継PW必要桁数

	public const int RESULT_ADVICE_SPEED = 30;

	// ヒント達成アライン
	public const string STR_SPRITENAME_HP_ON = "img_header_tkcircle1";
	public const string STR_SPRITENAME_HP_OFF = "img_header_tkcircle2";

	// デバッグログ用
	public static bool IsShowSceneStackDebugLog = false;
	/// <summary>
	/// Static rather than const, so the checks stay in the build and can be switched on while
	/// running; all of these flags, and the test flags below, start false.
	/// </summary>
	public static bool IsShowComponentLifeCycleDebugLog = false;
	public static bool IsShowStoryDataManagerDebugLog = false;
	public static bool IsShowEventDebugLog = false;
	public static bool IsShowNetworkDebugLog = false;
	public static bool IsShowNetworkBackDebugLog = false;
	public static bool IsShowSoundDebugLog = false;
	public static bool IsShowFileLoadDebugLog = false;
	public static bool IsShowStoryDebugLog = false;
	public static bool IsShowCameraScaleDebugLog = false;
	public static bool IsShowCameraworkDebugLog = false;
	public static bool IsShowBoxcolliderCntDebugLog = false;
	public static bool IsShowGMProcessDebugLog = false;
	public static bool IsStoryDrawCharDebugLog = false;
	public static bool IsTutorialDebugLog = false;
	public static bool IsArchiveDebugLog = false;
	public static bool IsCheckResrouceDebugLog = false;
	public static bool IsCheckEndingFlagDebugLog = false;
	public static bool IsActiveLogDebugLog = false;
	public static bool IsJsoLogDebugLog = false;
	public static bool IsShowEncryptImageDebugLog = false; // 72_downloadimg//2015.05.25

	public static bool IsSampleStoryTestMode = false;
	public static bool IsTestDoubtsTracking = false;
	public static bool IsTestPlayTimeTracking = false;
	public static bool IsCompareStoryJSon = false;

	public static bool IsForUnity434 = false;
	public static bool IsLoadResource = false;	// case 073_resourcedownload
	public static bool IsResourceDownloadSkip = false;	// case 073_resourcedownload
	public static bool IsResetUUID = false;	// case 073_resourcedownload

	// Prefab
	public const string STR_PATH_PREFABS = "Prefabs";
	/// <summary>
	/// Built from kPROJECTFOLDER at compile time: "Project/" + "Money" + "/" + "Prefabs" gives
	/// "Project/Money/Prefabs", with no trailing slash.
	/// </summary>
	public const string STR_PATH_PREFABS_PROJECT = "Project/" + kPROJECTFOLDER + "/" + STR_PATH_PREFABS;	// 64_commrchange 追加
	/// <summary>
	/// Extends the path above to "Project/Money/Prefabs/Story/StoryGroup".
	/// </summary>
	public const string STR_PATH_PREFABS_STORY_CONTENTS = STR_PATH_PREFABS_PROJECT + "/Story/StoryGroup";	// 64_commrchange 追加

	// Sound
	public const string STR_PATH_SOUND = "Sound";
	/// <summary>
	/// Gives "Project/Money/Sound".
	/// </summary>
	public const string STR_PATH_SOUND_PROJECT = "Project/" + kPROJECTFOLDER + "/" + STR_PATH_SOUND;	// 64_commrchange 追加


	// NGUIシェーダー
	public const string STR_SHADER_NGUI_DEFULAT = "Unlit/Transparent Colored";

	// Image
	public const string STR_PATH_IMAGE = "Image";
	public const string STR_PATH_IMAGE_PROJECT = "Project/" + kPROJECTFOLDER + "/" + STR_PATH_IMAGE;	// 64_commrchange 追加
	public const string STR_PATH_IMAGE_CHARACTERINFO = "CharacterInfo";
	public const string STR_PATH_IMAGE_STORYMAP = "StoryMap";
	/// <summary>
	/// Joins with "/" to give "Project/Money/Image/CharacterInfo"; STR_PATH_STORYMAP_PROJECT below
	/// gives "Project/Money/Image/StoryMap".
	/// </summary>
	public const string STR_PATH_CHARIMAGE_PROJECT = STR_PATH_IMAGE_PROJECT + "/" + STR_PATH_IMAGE_CHARACTERINFO;	// 64_commrchange 追加
	public const string STR_PATH_STORYMAP_PROJECT = STR_PATH_IMAGE_PROJECT + "/" + STR_PATH_IMAGE_STORYMAP;	// 64_commrchange 追加


	// 文字列変換用
	public const string STR_ZERO = "0";
	public const string STR_SINGLE = "1";
	public const string STR_DOUBLE = "2";
	public const string STR_TRIPLE = "3";
	public const string STR_QUARTER = "4";
	public const string STR_QUINTUPLE = "5";
	public const string STR_SEXTUPLE = "6";
	public const string STR_SEPTUPLE = "7";
	public const string STR_OCTUPLE = "8";
	public const string STR_NONUPLE = "9";
	public const string STR_DECUPLE = "10";

	// 通信クエリー キーワード
	public const string NET_NEXT = "next_scene";
	public const string NET_CLEAR_ITME_ID = "clear_item_id";
	public const string NET_PART = "part_no";
	public const string NET_CHAR = "char_no";
	public const string NET_STAGE = "stage_no";
	public const string NET_SCENE = "scene_no";
	public const string NET_ROUTE = "route";
	public const string NET_WORK = "work";
	public const string NET_IDX = "idx";
	public const string NET_MAX_IDX = "max_idx";
	public const string NET_SELECT_NO = "select_no";
	public const string NET_EVT_ID = "evt_id";
	public const string NET_SCE_ID = "sce_id";
	public const string NET_ISCHECKIMAGE = "is_check_imgs";

	// ユーザキー
		// リソース削除識別番号
	public const string kUSERKEY_RESID = "kuserkeyresid";
		// OPの再生
	public const string kUSERKEY_OPENING = "kuserkeyopening";

		// 設定情報
		// BGMの音量
	public const string kUSERKEY_SETTING_BGM = "kuserkeysettingbgm";
		// SEの音量
	public const string kUSERKEY_SETTING_SE = "kuserkeysettingse";
		// プッシュ
	public const string kUSERKEY_SETTING_PUSH = "kuserkeypush";
		// バイブレーション
	public const string kUSERKEY_SETTING_VIBE = "kuserkeysettingvibe";
		// 再生速度
	public const string kUSERKEY_SETTING_PLAYSPEED = "kuserkeysettingplayspeed";
		// オートモード
	public const string kUSERKEY_SETTING_AUTOPLAY = "kuserkeysettingautoplay";
		// ドビンガラス使用
	public const string kUSERKEY_SETTING_AUTOUSETICKET = "kuserkeysettingautouseticket";
		// スキップ
	public const string kUSERKEY_SETTING_SKIP = "kuserkeysettingskip";
		//情報→証拠自動連動設定
	public const string kUSERKEY_SETTING_AUTOSAVEINFO = "kuserkeysettingautosaveinfo";		


	// ストーリーのスタッフロール用
	public const string kUSERKEY_STAFFROLL = "kuserkeystaffroll";

	// マップのドビンチケット消費方法
	public const string kUSERKEY_DETECT_MAP_JUMPDETECTSEC = "kuserkeydetectmapjumpdetectsec";

	// 設定情報初期値
		// BGMの音量
	public const float kSETTING_DEFAULT_BGM = 0.5f;
		// SEの音量
	public const float kSETTING_DEFAULT_SE = 0.5f;
		// バイブレーション
	public const bool kSETTING_DEFAULT_VIBE = true;
		// 再生速度
	public const bool kSETTING_DEFAULT_PLAYSPEED_FAST = false;
		// オートモード
	public const bool kSETTING_DEFAULT_AUTOPLAY = true;
		// ドビンガラス使用
	public const bool kSETTING_DEFAULT_DOUBTGLASS = false;
	// ドビンガラス自動使用
	public const bool kSETTING_DEFAULT_AUTOUSETICKET = true;
		// スキップ
	public const bool kSETTING_DEFAULT_SKIP = false;
		//情報→証拠自動連動
	public const bool kSETTING_DEFAULT_AUTOSAVEINFO = true;
		// プッシュ
	public const bool kSETTING_DEFAULT_PUSH = true;

	//
	// XMLファイル名
	//

	// t_local_string_XX.xml読み込み用プレフィックス
	public const string XML_LOCAL_STRING = "Project/" + kPROJECTFOLDER + "/XML/t_local_string";

	// t_char_img.xml
	public const string XML_CHAR_IMG = "XML/t_char_img";
	
	// t_keyitems.xml
	public const string XML_KEYITEMS = "XML/t_keyitems";

	// t_string.xml
	public const string XML_STRING = "XML/t_string";

	// t_coins.xml
	public const string XML_COIN	= "XML/t_coins";
	
	// t_eye_offset.xml
	public const string XML_EYE_OFFSET	= "XML/t_eye_offset";

	// t_char_info.xml
	public const string XML_CHAR_INFO = "XML/t_char_info";
	
	// t_scene_position.xml
	public const string XML_SCENE_POSITION = "XML/t_scene_position";

	// t_imgs.xml
	public const string XML_IMGS = "XML/t_imgs";
	
	// t_bgs.xml
	public const string XML_BGS = "XML/t_bgs";
	
	// t_efs.xml
	public const string XML_EFS = "XML/t_efs";

	// t_cameraworks.xml
	public const string XML_CAMERAWORKS = "XML/t_cameraworks";
	
	// t_blurworks.xml
	public const string XML_BLURWORKS = "XML/t_blurworks";
	
	// t_fade.xml
	public const string XML_FADE = "XML/t_fade";
	
	// t_items.xml
	public const string XML_ITEMS = "XML/t_items";
	
	// t_package.xml
	public const string XML_PACKAGE = "XML/t_package";
	
	// t_shaders.xml
	public const string XML_SHADERS = "XML/t_shaders";
	
	// t_shader_values.xml
	public const string XML_SHADER_VALUES = "XML/t_shader_values";
	
	// t_tutorial_master.xml
	public const string XML_TUTORIAL_MASTER = "XML/t_tutorial_master";
	
	// t_tutorial_data.xml
	public const string XML_TUTORIAL_DATA = "XML/t_tutorial_data";
	
	// t_btns.xml
	public const string XML_BTNS = "XML/t_btns";

	// t_staffroll.XML
	public const string XML_STAFFROLL = "XML/t_staffroll";

	// t_translate.XML
	public const string XML_TRANSLATE = "XML/t_translate";	//	翻訳

	// t_story_font.XML
	public const string XML_STORYFONT = "XML/t_story_font";	//	ストーリーフォント

	// t_set_banner.XML
	public const string XML_BANNER = "XML/t_set_banner";	// バナー

	// ドビン失敗メッセージ
	public const string XML_DOUBT_FAIL = "XML/t_doubt_fail_master";

	// ドビンヒントページ
	public const string XML_DOUBT_MASTER = "XML/t_doubt_master";

	// マップと証拠
	public const string XML_MH_SCE_ROUTE = "XML/t_sce_route";
	/// <summary>
	/// These resource paths carry no file extension and, unlike XML_LOCAL_STRING
	/// ("Project/Money/XML/t_local_string"), no project folder prefix.
	/// </summary>
	public const string XML_MH_SCE_STAGE = "XML/t_sce_stage";
	public const string XML_MH_SCE_MASTER = "XML/t_sce_master";
	public const string XML_MH_SET_POPUP = "XML/t_set_popup";
	public const string XML_MH_SET_POPUP_COINS = "XML/t_set_popup_coins";
	//	ストーリーミニキャラ
	public const string XML_MH_MAP_MINICHARA = "XML/t_map_minichara";

	// 使わな過ぎる証拠専用検索XML
	public const string XML_MH_COIN_RELATION = "XML/t_coins_relation";

	// 容疑者メモ
	public const string XML_SUSPECT_MEMO = "XML/t_suspect_memo";
	public const string XML_SUSPECT_DATA = "XML/t_suspect_data";
	public const string XML_CHAR_PROFILE = "XML/t_char_profile";
	public const string XML_DETECT = "XML/t_detect";
	public const string XML_CHAR_FILE_INFO = "XML/t_char_file_info";
	
	// シーン・キャラ分岐情報
	public const string XML_SCE_SUB_ATTRIBUTE = "XML/t_sce_sub_attribute";

	// 証拠ポップアップ情報
	public const string XML_CATEGORY_POPUP = "XML/t_category_popup";
}

/// <summary>
/// Caches Textures by string key in one dictionary per instance. Adding never replaces an existing
/// key, and after Unload with allObjects true the dictionary stays null because only the
/// constructor creates it.
/// </summary>
public class DataManager
{
	/// <summary>
	/// Created by the constructor and set to null only by a full Unload; the null checks in every
	/// method exist for that later state.
	/// </summary>
	private Dictionary<string, Texture> dictDatas;

	public DataManager()
	{
		if (dictDatas == null)
		{
			dictDatas = new Dictionary<string, Texture>();
		}
	}

	/// <summary>
	/// Returns the cached Texture, or null on a miss or after a full unload. The key must be
	/// non-null: Dictionary.TryGetValue throws ArgumentNullException for null, and nothing here
	/// catches it.
	/// </summary>
	public Texture getDatas(string key)
	{
		Texture outTex;
		if (dictDatas != null && dictDatas.TryGetValue(key, out outTex))
		{
			return outTex;
		}
		return null;
	}

	public bool isData(string key)
	{
		try
		{
			// A null or empty key is reported as present, returning true before the dictionary is
			// touched.
			if (key == null || key.Length == 0)
				return true;

			if (dictDatas.ContainsKey(key))
				return true;
			else
				return false;
		}
		catch (Exception e)
		{
			// Any exception is logged and reported as true; this is the path taken after a full
			// Unload, when dictDatas is null and ContainsKey throws NullReferenceException.
			Debug.Log(e.ToString());
			return true;
		}
	}

	public void setDatas(string key, Texture data)
	{
		try
		{
			// With dictDatas null after a full Unload, the add is skipped without a log.
			// Dictionary.Add throws ArgumentException on a key already present and
			// ArgumentNullException on a null key; both land in the catch, so the first texture
			// stored under a key stays.
			if (dictDatas != null)
				dictDatas.Add(key, data);
		}
		catch (Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	/// <summary>
	/// allObjects true drops every entry and the dictionary itself, ignoring key; false removes
	/// only key. Textures are only dropped from the dictionary, and nothing here destroys them.
	/// </summary>
	public void Unload(string key, bool allObjects)
	{
		try
		{
			// allObjects true with dictDatas already null falls to the else branch, where the null
			// check makes the call do nothing.
			if (allObjects && dictDatas != null)
			{
				dictDatas.Clear();
				dictDatas = null;
			}
			else
			{
				Texture outTex;
				// A missing key does nothing; a null key makes TryGetValue throw, and the catch
				// logs it.
				if (dictDatas != null && dictDatas.TryGetValue(key, out outTex))
				{
					outTex = null;
					dictDatas.Remove(key);
				}
			}
		}
		catch (Exception e)
		{
			Debug.Log(e.ToString());
		}
	}
}

/// <summary>
/// Read-only record of a key, a target GameObject and a message name: the fields are private, set
/// only in the constructor and exposed through getters alone, so an instance cannot change after it
/// is built.
/// </summary>
public class EventFuncInfo
{
	private GameObject		_target;
	/// <summary>
	/// The string.Empty initialisers run before the constructor body, which always overwrites them,
	/// so a null argument leaves the field null rather than empty.
	/// </summary>
	private string			_key = string.Empty;
	private string			_messageName = string.Empty;

	public EventFuncInfo (string key, GameObject target, string messageName)
	{
		_key = key;
		_target = target;
		_messageName = messageName;
	}

	public string Key
	{
		get
		{
			return _key;
		}
	}

	public string MessageName
	{
		get 
		{
			return _messageName;
		}
	}

	public GameObject Target
	{
		get 
		{
			return _target;
		}
	}
}
