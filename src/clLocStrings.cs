/*
 * Holds the game's user-visible text as public static arrays, plus one array of vectors, all
 * filled by field initializers and read without an instance despite the MonoBehaviour base. There
 * are no methods: a caller picks one language position and uses it for every table. Many entries
 * embed \n, so line breaks fall where the text says, and the number of lines for one key differs
 * between languages.
 */
using UnityEngine;

/// <summary>
/// Each array is indexed by language, in the same order as cLST_COUNTRY, with an entry for each
/// language.
/// </summary>
public class clLocStrings : MonoBehaviour 
{

	/// <summary>
	/// All five entries are the same English text, so this message does not change with the
	/// language.
	/// </summary>
	public static string[] cLST_POPUP_MSG_NO_INTERNET =           { "no internet ?", 
														        "no internet ?",
														        "no internet ?",
														        "no internet ?",
														        "no internet ?"};




    /// <summary>
    /// A code's place here is the language position for every table: en 0, pt 1, br 2, fr 3, cn 4.
    /// Adding a language means appending one entry, in this same order, to every array in this
    /// class, or the new position falls out of range.
    /// </summary>
    public static string[] cLST_COUNTRY = 				
														{ "en",
														  "pt",
                                                          "br",
														  "fr",
														  "cn" };



	/// <summary>
	/// English splits over two lines, both Portuguese entries over three.
	/// </summary>
	public static string[] cLST_NEWSFEED_TITLE = 		{ "check out our\nother games", 
														  "experimenta\nos nossos\noutros jogos!",
														  "experimente\nos nossos\noutros jogos!",
														  "découvrez nos\nautres jeux !",
														  "看看我们的\n其他游戏！"};
	
	
	public static string[] cLST_NEWSFEED_BTN_GET_NOW = 	{ "get now!",
														  "descarregar!",
														  "download!",
														  "télécharger !",
														  "立即下载！"};
	
	/// <summary>
	/// Positions 1 and 2 often hold the same text, as here, but not always, so neither slot can be
	/// dropped.
	/// </summary>
	public static string[] cLST_NEWSFEED_BTN_LATER = 	{ "later", 
														  "mais tarde",
														  "mais tarde",
														  "plus tard",
														  "以后再说"};

	/// <summary>
	/// This string is appended after a score value in share text.
	/// </summary>
	public static string[] cLST_SHARE_ON_GAME_NAME = 	{ " in #CubeRoll! Can You Beat Me?! @examplestudio - http://link.example/CubeRoll", 
														  " pontos no Across Infinity!", 
														  " pontos no Across Infinity!", 
														  " points dans Across Infinity !",
														  " 分，在Across Infinity中！"};
	
	/// <summary>
	/// This string goes before the score in share text.
	/// </summary>
	public static string[] cLST_SHARE_CAN_YOU_BEAT_MY_SCORE = 
														{ "I Just Scored  ", 
														  "Consegues bater o meu recorde? ", 
														  "Você consegue fazer mais pontos? ", 
														  "Peux-tu battre mon score ? ",
														  "你能超过我的分数吗？"};
	
	public static string[] cLST_SUB_OPTIONS_SETTINGS_TITLE = 
														{ "settings", 
														  "definições", 
														  "definições", 
														  "réglages", 
														  "设置"};
	
	public static string[] cLST_SUB_OPTIONS_BTN_SOUND = 	{ "sound", 
														  "som", 
														  "som", 
														  "son",
														  "音效"};
	
	public static string[] cLST_SUB_OPTIONS_BTN_RESTORE_PURCHASES = 
														{ "restore\npurchases", 
														  "recuperar\ncompras", 
														  "recuperar\ncompras", 
														  "restaurer\nachats", 
														  "恢复购买"};
	
	public static string[] cLST_SUB_OPTIONS_BTN_RESET_TUTORIAL = 
														{ "reset\ntutorial", 
														  "repetir\ntutorial", 
														  "repetir\ntutorial", 
														  "recommencer\ntutoriel", 
														  "重置教程"};
	
	/// <summary>
	/// The first four entries are identical; only position 4 differs.
	/// </summary>
	public static string[] cLST_SUB_OPTIONS_BTN_HD_FX = 	{ "hd fx", 
														  "hd fx", 
														  "hd fx", 
														  "hd fx", 
														  "高清特效"};

	public static string[] cLST_SUB_SHOP_TITLE = 		{ "shop", 
														  "loja", 
														  "loja", 
														  "magasin", 
														  "商店"};
	
	/// <summary>
	/// One of the keys where positions 1 and 2 differ.
	/// </summary>
	public static string[] cLST_SUB_PAUSE_TITLE = 		{ "paused", 
														  "pausa", 
														  "pausado", 
														  "pause",
														  "暂停"};
	
	/// <summary>
	/// Positions 0 to 3 share the same text; only position 4 differs.
	/// </summary>
	public static string[] cLST_SUB_GAME_OVER_TITLE = 	{ "game over", 
														  "game over", 
														  "game over", 
														  "game over", 
														  "游戏结束"};
	
	public static string[] cLST_SUB_GAME_OVER_FREE = 	{ "free", 
														  "grátis", 
														  "grátis", 
														  "gratuit" ,
														  "免费"};
	
	/// <summary>
	/// The English and French entries are the same word.
	/// </summary>
	public static string[] cLST_SUB_GAME_OVER_DESC_SCORE = 
														{ "score", 
														  "pontuação", 
														  "pontuação", 
														  "score" ,
														  "分数"};
	
	/// <summary>
	/// Positions 1 and 2 differ here as well, by a single word.
	/// </summary>
	public static string[] cLST_SUB_GAME_OVER_DESC_BEST = 
														{ "best", 
														  "o teu melhor", 
														  "o seu melhor", 
														  "meilleur",
														  "最佳战绩"};

	
	/// <summary>
	/// Only the English entry stays on one line.
	/// </summary>
	public static string[] cLST_SUB_MAIN_TAP_TO = 		{ "tap to", 
														  "toca\npara",		
														  "toque\npara",
														  "appuyez\npour",
														  "轻触"};


	public static string[] cLST_SUB_MAIN_BTN_NO_ADS = 	{ "no\nads",
														  "sem\nads", 
														  "sem\nads", 
														  "pas\npubs",
														  "去除\n广告"};

	
	/// <summary>
	/// One vector per language, all five equal, so the value is the same whatever the language.
	/// </summary>
	public static Vector3[] cLVEC_SUB_MAIN_BTN_NO_ADS_TXT = 	{ new Vector3 ( .69f,0.69f,1),
														          new Vector3 ( .69f,0.69f,1),
														          new Vector3 ( .69f,0.69f,1),
														          new Vector3 ( .69f,0.69f,1),
														          new Vector3 ( .69f,0.69f,1)};	
	
	/// <summary>
	/// new string[]{...} is equivalent to the bare brace initializer used by the tables above.
	/// </summary>
	public static string[] cLST_POPUP_TITLE_TUTORIAL = new string[]{
														    "tutorial",
															"tutorial", 
															"tutorial", 
															"tutoriel",
															"教程"
	}; 
	

	/// <summary>
	/// Line counts differ for this key: three in English, four at position 1, and three at
	/// positions 2, 3 and 4.
	/// </summary>
	public static string[] cLST_POPUP_MSG_WILL_SHOW_NEXT_TIME_PLAY_GAME = new string[]{
														    "the tutorial will\nshow next time\nyou play the game!",
															"o tutorial irá\naparecer na\npróxima vez\nque jogares!", 
															"o tutorial irá\nsurgir na próxima vez\nque você jogar!", 
															"le tutoriel va\ns'afficher à la\nprochaine partie !",
															"教程将在\n下次玩游戏时\n出现"
	}; 


    /// <summary>
    /// Identical in every language.
    /// </summary>
    public static string[] cLST_POPUP_BTN_OK = new string[]{
														    "ok",
															"ok", 
															"ok", 
															"ok",
															"ok"
	}; 




	
	/// <summary>
	/// Matches cLST_POPUP_MSG_PLEASE_WAIT except that the English message there adds a trailing
	/// ellipsis.
	/// </summary>
	public static string[] cLST_POPUP_TITLE_PLEASE_WAIT = new string[]{
														    "please wait",
															"espera por favor", 
															"espere por favor", 
															"patientez",
															"请稍候"
	}; 
	

	public static string[] cLST_POPUP_MSG_CONNECTING_TO_THE_STORE = new string[]{
														    "connecting to\nthe store...",
															"ligando-se\nà loja...", 
															"ligando-se \nà loja...", 
															"connection\nau magasin...",
															"连接至\n商店中..."
	}; 
	
	
	public static string[] cLST_POPUP_TITLE_FREE_STARS = new string[]{
														    "free orbs",
															"estrelas grátis", 
															"estrelas grátis", 
															"étoiles gratuites",
															"免费的星星"
	}; 
	
	public static string[] cLST_POPUP_MSG_PLEASE_WAIT = new string[]{
														    "please wait...",
															"espera por favor", 
															"espere por favor", 
															"patientez",
															"请稍候"
	}; 
	
	

	/// <summary>
	/// The English entry is capitalized, unlike most entries in this class.
	/// </summary>
	public static string[] cLST_POPUP_TITLE_CONGRATULATIONS = new string[]{
														    "Congratulations!",
															"Parabéns", 
															"Parabéns", 
															"Félicitation !",
															"恭喜！"
	}; 
	
	public static string[] cLST_POPUP_MSG_YOU_EARNED = new string[]{
														    "you got",
															"recebeste", 
															"recebeu", 
															"vous avez gagné",
															"你得到"
	}; 
	

	/// <summary>
	/// The French entry puts a space before the exclamation mark, as the other French strings do.
	/// </summary>
	public static string[] cLST_POPUP_TITLE_OOPS = new string[]{
														    "oops!",
															"oops!", 
															"oops!", 
															"oops !",
															"oops!"
	}; 
	
	public static string[] cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER = new string[]{
														    "please try\nagain later...",
															"por favor\ntenta mais\ntarde...", 
															"por favor\ntente mais\ntarde...", 
															"merci de\nréessayer\nplus tard...",
															"一会儿再\n试试吧..."
	}; 
	
	public static string[] cLST_POPUP_TITLE_ERROR = new string[]{
														    "error",
															"erro", 
															"erro", 
															"erreur",
															"错误"
	}; 
	
	/// <summary>
	/// English breaks over two lines, the Portuguese entries stay on one.
	/// </summary>
	public static string[] cLST_POPUP_MSG_TRANSACTION_FAILED = new string[]{
														    "transaction\nfailed!",
															"a compra falhou!", 
															"a compra falhou!", 
															"transaction\néchouée !",
															"交易失败！"
	}; 
	

	
	public static string[] cLST_POPUP_TITLE_ALERT = new string[]{
														    "alert",
															"alerta", 
															"alerta", 
															"alerte",
															"警告"
	}; 
	
	public static string[] cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED = new string[]{
														    "transactions \nrestored!",
															"as compras foram\nrecuperadas!", 
															"as compras foram\nrecuperadas!", 
															"transaction\nrestaurée !",
															"交易已恢复"
	}; 

	
	/// <summary>
	/// Two lines in every language but English, which stays on one.
	/// </summary>
	public static string[] cLST_POPUP_TITLE_NOT_ENOUGH_STARS = new string[]{
														    "not enough orbs!",
															"estrelas\ninsuficientes!", 
															"estrelas\ninsuficientes!", 
															"pas assez\nd'étoiles !" ,
															"没有足够\n的星星！"
	}; 
	
	/// <summary>
	/// English breaks over two lines, French over three.
	/// </summary>
	public static string[] cLST_POPUP_MSG_COLLECT_SOME_MORE_START_TRY_AGAIN = new string[]{
														    "collect some more gems\nand try again!",
															"apanha mais estrelas\ne tenta novamente!", 
															"pegue mais estrelas\ne tente novamente!", 
															"collectez plus\nd'étoiles et\nréessayez !",
															"积攒更多的\n星星再试吧！"
	}; 




}
