/*
 * Loads the text and level tables from Resources and keeps a static instance that is set in Awake.
 * Toggling the language picks a column index, and LoadText copies that column of each text row
 * into the matching UI Text. LoadLevel hands the rows for one level to the game controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeLanguage : MonoBehaviour
{
    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameTextDataTable m_GameTextDataTable;
    public GameLevelDataTable m_GameLevelDataTable;
    public Text[] ChangeTextLst;
    public static ChangeLanguage Instence = null;
    private GameLanguage gameLanguage;
    private int index;
    void Awake()
    {
        Instence = this;
        m_GameTextDataTable = Resources.Load<GameTextDataTable>("GameTextDataTable");
        m_GameLevelDataTable = Resources.Load<GameLevelDataTable>("GameLevelDataTable");
        SetLange(gameLanguage);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Any language other than Chinese switches to Chinese, and the texts are then reloaded with
    /// the new index.
    /// </summary>
    public void ClickChangeBtn()
    {
        if (gameLanguage == GameLanguage.Chinese)
        {
            gameLanguage = GameLanguage.English;
        }
        else
        {
            gameLanguage = GameLanguage.Chinese;
        }
        SetLange(gameLanguage);
        LoadText(index);
    }
    /// <summary>
    /// The index comes from the gameLanguage field, not the lan argument, so the field must be set
    /// first, as ClickChangeBtn does.
    /// </summary>
    public void SetLange(GameLanguage lan)
    {
        // Column 0 of each GameTextLst is English and column 1 is Chinese.
        if (gameLanguage == GameLanguage.Chinese)
        {
            index = 1;
        }
        else
        {
            index = 0;
        }
    }
    public void LoadText(int id)
    {
        if (m_GameTextDataTable != null)
        {
            List<GameTextDataTableInfo> dataList = m_GameTextDataTable.TextDataTable;

            for (int i = 0; i < dataList.Count; i++)
            {
                // Row i fills ChangeTextLst[i], so the array needs at least as many entries as the
                // table has rows.
                ChangeTextLst[i].text = dataList[i].GameTextLst[id];

            }
        }

    }
    /// <summary>
    /// 加载关卡
    /// </summary>
    /// <param name="level"></param>
    public void LoadLevel(int level)
    {
        if (m_GameLevelDataTable != null)
        {
            List<GameLevelDataTableInfo> dataList = m_GameLevelDataTable.LevelDataTable;

            for (int i = 0; i < dataList.Count; i++)
            {
                // Every matching row is passed on, so a duplicated level calls SetPathId more than
                // once and a missing level calls nothing.
                if (dataList[i].GameLevel == level)
                {
                    GameContorller.Instence.SetPathId(dataList[i]);
                }

            }
        }

    }
}
