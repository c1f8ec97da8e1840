/// <summary>
/// Holds string keys, each equal to its own field name, for reform levels and speed-up timers of
/// plane, weapon and skill, the reform timer, money and diamonds, the jet slots JET_0 to JET_10 and
/// the jet in use, sound-effect volume, first-run, name and play-count fields, and game open, entry
/// and start-time values. REFORM_TYPE is given no value here, so it starts as null. Every field is
/// a mutable static.
/// </summary>
public class PrefsString
{

    public static string REFORM_TYPE;

    //reform 級別
    public static string REFORM_PLANE_LEVEL = "REFORM_PLANE_LEVEL";
    public static string REFORM_WEAPON_LEVEL = "REFORM_WEAPON_LEVEL";
    public static string REFORM_SKILL_LEVEL = "REFORM_SKILL_LEVEL";

    //遊戲貨幣
    public static string MONEY = "MONEY";
    public static string DIAMOND = "DIAMOND";

    //當前使用戰鬥機
    public static string JET_0 = "JET_0";
    public static string JET_1 = "JET_1";
    public static string JET_2 = "JET_2";
    public static string JET_3 = "JET_3";
    public static string JET_4 = "JET_4";
    public static string JET_5 = "JET_5";
    public static string JET_6 = "JET_6";
    public static string JET_7 = "JET_7";
    public static string JET_8 = "JET_8";
    public static string JET_9 = "JET_9";
    public static string JET_10 = "JET_10";

    public static string IN_USE_JET = "IN_USE_JET";

    //改装时间计时器
    public static string REFORM_TIME = "REFORM_TIME";

    public static string REFORM_PLANE_SPEED_UP = "REFORM_PLANE_SPEED_UP";
    public static string REFORM_WEAPON_SPEED_UP = "REFORM_WEAPON_SPEED_UP";
    public static string REFORM_SKILL_SPEED_UP = "REFORM_SKILL_SPEED_UP";


    //SFX 音量
    public static string SFX_VOLUME = "SFX_VOLUME";


    //新加引导字段
    public static string FIRST_IN_GAME = "FIRST_IN_GAME";
    public static string NAME = "NAME";
    public static string PLAY_COUNT = "PLAY_COUNT";


    public static string OPEN_GAME = "OPEN_GAME";
    public static string ENTER_GAME = "ENTER_GAME";


    public static string STARTGAME_TIMESPAN = "STARTGAME_TIMESPAN";


}
