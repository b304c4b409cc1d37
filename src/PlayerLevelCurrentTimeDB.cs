/*
 * Saves a time for each of levels 1 to 40 as one comma-separated string in PlayerPrefs under
 * levelTimeKey. SaveTime writes the given dictionary's values and reads them back through GetDict.
 * GetDict starts every level at 100000 and overwrites levels in the order the values were stored.
 * ClearAll empties the string, so GetDict then returns only the defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerLevelCurrentTimeDB
{
    public const string levelTimeKey = "LevelCurrentTimeDataTable";

    public static PlayerLevelCurrentTimeDB Instance = new PlayerLevelCurrentTimeDB();

    public Dictionary<int, int> SaveTime(Dictionary<int, int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, txt);
        return GetDict();
    }


    /// <summary>
    /// Writes only the values, each followed by a comma, in the dictionary's enumeration order.
    /// Keys are dropped, so the reader takes the first value as level 1, the second as level 2, and
    /// so on. An empty dictionary gives an empty string.
    /// </summary>
    public string GetTxtByList(Dictionary<int, int> dict)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (dict.Count > 0)
        {
            foreach (KeyValuePair<int, int> data in dict)
            {
                sb.Append(data.Value);
                sb.Append(",");
            }
        }
        return sb.ToString();
    }

    public Dictionary<int, int> GetDict()
    {
        Dictionary<int, int> dict = GetEmptyDict();
        string timeVal = PlayerPrefs.GetString(levelTimeKey);
        if (string.IsNullOrEmpty(timeVal))
        {
            return dict;
        }
        List<int> timeList = new List<int>();
        string[] temp = timeVal.Split(',');
        if (temp.Length > 0)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                string str = temp[i];
                // An entry that is not a number reads as 0.
                int time;
                int.TryParse(str, out time);
                timeList.Add(time);
            }
        }

        // The trailing comma leaves an empty last piece, which the Count - 1 bound skips, and
        // pieces past the 40th are ignored. For example, "12,30," splits into 12, 30, 0, so level
        // 1 gets 12, level 2 gets 30 and levels 3 to 40 keep 100000.
        for (int i = 0; i < (timeList.Count - 1); i++)
        {
            int time = timeList[i];
            if (i < 40)
            {
                dict[i + 1] = time;
            }
        }
        return dict;
    }

    /// <summary>
    /// 获取空的时间记录数据
    /// </summary>
    /// <returns></returns>
    private Dictionary<int, int> GetEmptyDict()
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        dict.Add(1, 100000);
        dict.Add(2, 100000);
        dict.Add(3, 100000);
        dict.Add(4, 100000);
        dict.Add(5, 100000);
        dict.Add(6, 100000);
        dict.Add(7, 100000);
        dict.Add(8, 100000);
        dict.Add(9, 100000);
        dict.Add(10, 100000);
        dict.Add(11, 100000);
        dict.Add(12, 100000);
        dict.Add(13, 100000);
        dict.Add(14, 100000);
        dict.Add(15, 100000);
        dict.Add(16, 100000);
        dict.Add(17, 100000);
        dict.Add(18, 100000);
        dict.Add(19, 100000);
        dict.Add(20, 100000);
        dict.Add(21, 100000);
        dict.Add(22, 100000);
        dict.Add(23, 100000);
        dict.Add(24, 100000);
        dict.Add(25, 100000);
        dict.Add(26, 100000);
        dict.Add(27, 100000);
        dict.Add(28, 100000);
        dict.Add(29, 100000);
        dict.Add(30, 100000);
        dict.Add(31, 100000);
        dict.Add(32, 100000);
        dict.Add(33, 100000);
        dict.Add(34, 100000);
        dict.Add(35, 100000);
        dict.Add(36, 100000);
        dict.Add(37, 100000);
        dict.Add(38, 100000);
        dict.Add(39, 100000);
        dict.Add(40, 100000);
        return dict;
    }

    /// <summary>
    /// 清空账户数据
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
}
