/// <summary>
/// 游戏常用配置
/// </summary>
public class AppConfig
{
    //角色购买价格
    public static int BuyRolePrice = 200;

    //广告内增加的提示时间
    public static int LookADDistTotalSeconds = 3600;
    //一天的秒数
    public static int OneDayTotalSeconds = 86400;

    //苹果上的帧率
    public static int TargetFrameRateIOS = 30;

    /// <summary>
    /// These settings are static fields, not constants, so any code can change them at run time,
    /// and the new value holds for the rest of the session.
    /// </summary>
    public static float GamePortal_Start = 0.33f;
    public static float GamePortal_End = 0.6f;

    /// <summary>
    /// The gift IDs are plain numbers; nothing here checks that a role or theme with that ID
    /// exists.
    /// </summary>
    public static int DefaultGiftRoleID = 1;
    public static int DefaultGiftThemeID = 4;

    //开始按钮
    public static int Button_1_StartGame = 1;
    //设置菜单开启 
    public static int Button_2_GameSetting = 2;
    //Shop界面开启 
    public static int Button_3_Shop = 3;
    //Other Game界面开启
    public static int Button_4_OtherGame = 4;
    //退回到主界面
    public static int Button_5_GoMainPage = 5;
    //显示排行榜
    public static int Button_7_OpenRank = 7;
    //关闭（关闭商店，关闭游戏设置）
    public static int Button_8_CloseOurGame = 8;
    //打开我方1游戏的
    public static int Button_9_OpenTheEggs = 9;
    //打开我方2游戏的
    public static int Button_10_OpenSuShi = 10;
    //打开我方3游戏的
    public static int Button_11_OpenFish = 11;
    //打开我方4游戏的
    public static int Button_12_OpenCream = 12;
    //点击看广告领取奖励
    public static int Button_101_OpenADforShop = 101;


    // Shop商店界面每个主题可放置是角色数量
    public static int ShopMaxRoleCount = 6;
}
