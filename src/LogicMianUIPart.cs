/*
 * Lazily created singleton that holds the player's UserData as JSON in PlayerPrefs, keyed by the
 * device's unique identifier. On first read, CurUserData loads this data, or falls back to
 * ConfigData.DefaultUserData when nothing is stored. The QianDao methods use _curUserData
 * directly, so CurUserData or InitUserData has to run before them. QianDao appends today's date
 * and saves; once the list holds ConfigData.WeekDayQianDao entries, it is cleared and QianDaoWeek
 * is advanced.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 用于处理MainUIPart的逻辑
/// </summary>
public class LogicMianUIPart
{
    MainUIPart part;

    static LogicMianUIPart _instane;

    public UserData _curUserData;

    public static LogicMianUIPart Instane
    {
        get
        {
            if(_instane == null)
            {
                _instane = new LogicMianUIPart();
            }
            return _instane;
        }
    }

    public string UsreId
    {
        get
        {
            // Because this is the save key, each device keeps its own data.
            return SystemInfo.deviceUniqueIdentifier;
        }
    }


    public static void SaveUseData()
    {
        // Writes out whatever _curUserData holds at call time and replaces the stored string.
        var str = Newtonsoft.Json.JsonConvert.SerializeObject(Instane._curUserData);
        PlayerPrefs.SetString(Instane.UsreId, str);
    }

    public UserData CurUserData
    {
        get
        {
            if (_curUserData == null)
            {
                var json = PlayerPrefs.GetString(UsreId);
                if (string.IsNullOrEmpty(json))
                {
                    // The default data is not stored until SaveUseData runs.
                    _curUserData = ConfigData.DefaultUserData;
                }
                else
                {
                    _curUserData = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(json);
                }
            }
            return _curUserData;
        }
        set
        {
            _curUserData = value;
        }
    }

    public bool QianDao(int iDay)
    {
        var today = System.DateTime.Now.Date;

        var size = _curUserData.QianDaoList.Count;
        if (size >=0)
        {
            // For example, with WeekDayQianDao at 7, a list of 7 dates is cleared, QianDaoWeek
            // rises by one, and today becomes the only entry.
            if (size >= ConfigData.WeekDayQianDao)
            {
                _curUserData.QianDaoList.Clear();
                _curUserData.QianDaoWeek += 1;
            }
            // Dates are written with the current culture's ToString format, and the other methods
            // read them back with DateTime.Parse.
            _curUserData.QianDaoList.Add(today.ToString());
            SaveUseData();
            return true;
        }
        else
        {
            _curUserData.QianDaoList.Add(today.ToString());
            SaveUseData();
            return true;
        }
    }

    public int GetQianDaoDay()
    {
        var size = _curUserData.QianDaoList.Count;
        // A full list whose last date is before today returns 0 to signal a new cycle. A full list
        // signed today returns the full count, and an empty list returns 1.
        if (size == ConfigData.WeekDayQianDao)
        {
            var today = System.DateTime.Now.Date;
            var lasttoday = System.DateTime.Parse(_curUserData.QianDaoList[size-1]);
            if (today > lasttoday)
            {
                return 0;
            }
        }else if(size <=0)
        {
            return 1;
        }
        return _curUserData.QianDaoList.Count;
    }

    public bool IsTodayQianDao()
    {
        var today = System.DateTime.Now.Date;
        var size = _curUserData.QianDaoList.Count;
        if (size > 0)
        {
            var lasttoday = System.DateTime.Parse(_curUserData.QianDaoList[size - 1]);
            // If the last entry is earlier than today, the result is false; if it equals today,
            // the result is true; a later date falls through to true.
            if (lasttoday < today)
            {
                return false;
            }
            else if (lasttoday == today)
            {
                return true;
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 返回签到类型
    /// </summary>
    /// <returns></returns>
    public int GetQianDaoType()
    {
        // Returns 0 until a full cycle has been completed and 1 afterwards.
        if(_curUserData.QianDaoWeek<=0)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    public void InitUserData()
    {
        if (CurUserData == null)
        {
            CurUserData = ConfigData.DefaultUserData;
        }
    }

}
