/*
 * Holds the sprites and prefabs of the active theme, which other scripts read through the static
 * Instence. Awake publishes the instance. Start then copies the saved theme from PlayerAccountDB
 * over the inspector values. It also tells GameContorller to refresh its theme animator and to use
 * the current role's prefab.
 */
using UnityEngine;

public class StartSetTheme : MonoBehaviour
{
    public static StartSetTheme Instence = null;
    public int ID=1;

    [Tooltip("主题背景")]
    public Sprite BgImage;

    [Tooltip("主题背景动画")]
    public GameObject AnimPrefab;

    [Tooltip("地图背景")]
    public Sprite MapBgImage;

    [Tooltip("格子图片")]
    public Sprite GeZiImage;

    [Tooltip("显示路径图片")]
    public Sprite ShowPathImage;

    [Tooltip("提示路径图片")]
    public Sprite TiShiImage;

    [Tooltip("特殊背景")]
   public Sprite SpecialBgImage;

    [Tooltip("路标图片")]
    public Sprite LuBiaoImage;

    [Tooltip("盖子图片")]
    public Sprite GaiziImage;

    [Tooltip("特效预制体")]
    public GameObject EffextPrefab;

    private ThemeInfo Info;

    private void Awake()
    {
        Instence = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        LoadCurrentTheme();
    }
    public void LoadCurrentTheme()
    {
        Info= PlayerAccountDB.GetThemeInfo();
        // When no theme is stored, every field, including ID=1, keeps its inspector value and
        // GameContorller is not updated.
        if(Info!=null)
        {
            ID = Info.ID;
            BgImage = Info.BgImage;
            MapBgImage = Info.MapBgImage;
            GeZiImage = Info.GeZiImage;
            ShowPathImage = Info.ShowPathImage;
            TiShiImage = Info.TiShiImage;
            SpecialBgImage = Info.SpecialBgImage;
            LuBiaoImage = Info.LuBiaoImage;
            GaiziImage = Info.GaiziImage;
            EffextPrefab = Info.EffextPrefab;

            // GameContorller.Instence must already be set when Start runs, or this line throws a
            // NullReferenceException.
            GameContorller.Instence.SetThemeAnimator();
            GameContorller.Instence.PlayerPrefab = PlayerAccountDB.GetCurrentUseRoleInfo().RolePrefab;
        }
    }

}
