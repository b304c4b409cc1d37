using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene references for one level layout; behaviour comes from whoever reads these
/// fields.
/// </summary>
public class LevelPrefabSet : MonoBehaviour
{
    /// <summary>
    /// 地图背景
    /// </summary>
    [Tooltip("地图背景")]
    public Image MapBgImage;

    /// <summary>
    /// 所有格子背景Sprite
    /// </summary>
    [Tooltip("所有格子背景Sprite")]
    public Image[] AllBoxImageLst;

    /// <summary>
    /// 所有格子背景
    /// </summary>
    [Tooltip("所有格子背景")]
    public GameSetBoxId[] AllBoxBgList;

    /// <summary>
    /// 所有路径格子
    /// </summary>
    [Tooltip("所有路径格子")]
    public GameObject[] AllBoxList;

    /// <summary>
    /// 所有格子背景Sprite
    /// </summary>
    [Tooltip("所有格子背景Sprite")]
    public Image[] AllPathImageLst;

    /// <summary>
    /// 特殊格子
    /// </summary>
    [Tooltip("特殊格子图片列表")]
    public Image[] SpecialIamgeList;

    /// <summary>
    /// 格子格子父物体
    /// </summary>
    [Tooltip("格子背景父物体")]
    public Transform BoxBgPrasent;

    /// <summary>
    /// 传送开始特效
    /// </summary>
    [Tooltip("传送开始特效")]
    public GameObject TpStartEffect;

    /// <summary>
    /// 传送结束特效
    /// </summary>
    [Tooltip("传送结束特效")]
    public GameObject TpEndEffect;

    /// <summary>
    /// 终点格子
    /// </summary>
    [Tooltip("终点图标")]
    public Image EndPointImage;

    /// <summary>
    /// 答案图片
    /// </summary>
    [Tooltip("答案")]
    public Image AnwserImage;

}
