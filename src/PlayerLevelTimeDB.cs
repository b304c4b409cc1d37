/*
 * Keeps a time for each of levels 1 to 40 in PlayerPrefs as a comma-separated string under its own
 * key. SaveTime writes it, and GetDict reads it back, giving 100000 to any level not stored. The
 * class also stores the current date and time as text, so GetCommentDate can tell whether that
 * date is today. ClearAll empties only the level times, not the stored date.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerLevelTimeDB
{
    public const string levelTimeKey = "LevelTimeDataTable";

    public static PlayerLevelTimeDB Instance = new PlayerLevelTimeDB();

    public Dictionary<int, int> SaveTime(Dictionary<int, int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, txt);
        return GetDict();
    }


    /// <summary>
    /// Writes only the values, each with a trailing comma, in enumeration order; position alone
    /// ties a value to its level on reading.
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

        // Skips the empty piece after the last comma and anything past 40 entries. For example,
        // "8,0," gives level 1 = 8 and level 2 = 0, and the rest stay at 100000.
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


    #region 好评
    //保存日期
    public void SaveConmentDate()
    {
        // DateTime.ToString formats in the current culture, which is also the culture the later
        // DateTime.Parse uses.
        System.DateTime currentTime = System.DateTime.Now;
        PlayerPrefs.SetString("Today", currentTime.ToString());
    }
    //获取日期
    public int GetCommentDate()
    {
        // Returns 1 when no date is stored or the stored date falls on a different calendar day
        // than now, and 0 when it is today; the time of day is ignored.
        string timeStr = PlayerPrefs.GetString("Today");

        if (string.IsNullOrEmpty(timeStr))
        {
            //	null 可以弹
            return 1;
        }
        System.DateTime time = System.DateTime.Parse(timeStr);
        Debug.Log(time.Date);
        //比较时间 可以弹
        System.DateTime currentTime = System.DateTime.Now;
        if (time.Year != currentTime.Year || time.Month != currentTime.Month || time.Day != currentTime.Day)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// 清空账户数据
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
    #endregion
}
