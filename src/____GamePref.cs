/*
 * Keeps game progress and currency in PlayerPrefs behind a single lazily created instance. Each
 * persisted property derives its key from its own accessor name, reads through a getter that logs
 * and returns a sentinel when the key is absent, and writes through a setter that stores the value
 * and then asks for a save. Construction runs Init, which seeds defaults only while a persisted
 * flag is unset. In play mode a save is deferred one second through a named delayed call.
 */
using UnityEngine;
using System.Reflection;

public class ____GamePref
{
	public const double CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 = 5;

    private ____GamePref()
    {
        if (Application.isPlaying)
        {
        }
        // This runs on first access to sInstance, and Init decides from stored data whether to
        // seed the defaults.
        Init();
    }

    public void Init()
    {
        if (!Inited)
        {
            // The flag is set before the defaults are seeded, so on a later launch GetIntDefault
            // finds 1 and the seeding is skipped.
            Inited = true;

            // Each assignment goes through SetInt, so each one asks for a save, and the two
            // currency setters also send their change events.
            JK金块 = 100;
            YB银币 = 200;

            MaxLevel = 100;
            MaxOpenedLevel = 1;
            CurrentLevel = 1;

            if (Application.isPlaying)
            {
                Save();
            }
        }
    }

    private bool Inited
    {
        get
        {
            // The accessors are named "get_Inited" and "set_Inited", so dropping the first four
            // characters gives both of them the key "Inited".
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            // On a first launch no key exists yet, so this reads 0, meaning false, instead of
            // logging the missing-key error.
            return GetIntDefault(key, 0) == 0 ? false : true;
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value ? 1 : 0);
        }
    }

    public static ____GamePref sInstance
    {
        get
        {
            if (_pref == null)
            {
                _pref = new ____GamePref();
            }
            return _pref;
        }
    }

    public int JK金块
    {
        get
        {
            // For example "get_JK金块" yields the key "JK金块", which is the same key that the setter
            // derives from "set_JK金块".
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetInt(key);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            // The event carries the new value and is sent after the value is stored.
            RENLAVO.DDEvent.SendEvent(GameEventType.JK_金块值变更消息, value);
        }
    }

    public int YB银币
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetInt(key);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            RENLAVO.DDEvent.SendEvent(GameEventType.YB_银币值变更消息, value);
        }
    }

    public int MaxLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetInt(key);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }

    public int MaxOpenedLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetInt(key);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }

    public int CurrentLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetInt(key);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }

    /// <summary>
    /// The current score lives only in memory and is never written to PlayerPrefs.
    /// </summary>
    public int CurrentScoreDQFS当前分数 { get; set; }

    private float GetFloat(string key)
    {
        // When the key is missing, this logs to both loggers and returns the sentinel -9999 in
        // place of a value.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        RENLAVO.DDLog.Log1("失败了，没有设置float默认值key=" + key);
        Debug.LogError("失败了，没有设置float默认值key=" + key);
        return -9999;
    }

    private float GetFloatDefault(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }

    private void SetFloat(string key, float num)
    {
        PlayerPrefs.SetFloat(key, num);
        Save();
    }

    private bool GetBool(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
        RENLAVO.DDLog.Log1("失败了，没有设置bool默认值key=" + key);
        Debug.LogError("失败了，没有设置bool默认值key=" + key);
        return false;
    }

    private bool GetBoolDefault(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
        return defaultValue;
    }

    private void SetBool(string key, bool value)
    {
        // False is stored as -1, not 0, and both bool readers treat any value other than 1 as
        // false.
        PlayerPrefs.SetInt(key, value ? 1 : -1);
        Save();
    }

    private int GetInt(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        RENLAVO.DDLog.Log1("失败了，没有设置int默认值key=" + key);
        Debug.LogError("失败了，没有设置int默认值key=" + key);
        return -9999;
    }

    private int GetIntDefault(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }

    private void SetInt(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
        Save();
    }

    private string GetString(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        RENLAVO.DDLog.Log1("失败了，没有设置string默认值key=" + key);
        Debug.LogError("失败了，没有设置string默认值key=" + key);
        // When the key is missing, the error message itself is returned as the value.
        return "失败了，没有设置string默认值key=" + key;
    }

    private string GetStringDefault(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }

    private void SetString(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
        Save();
    }

    public void Save()
    {
        if (Application.isPlaying)
        {
            // If DDDelay already holds a call under this name, the request is dropped; otherwise
            // SaveImmediately is scheduled for one second later.
            if (RENLAVO.DDDelay.DelayContains("GamePref_Save()"))
            {
                return;
            }
            RENLAVO.DDDelay.DelayCall("GamePref_Save()", 1f, SaveImmediately);
        }
        else
        {
            // Outside play mode no delayed call is used and the data is written at once.
            PlayerPrefs.Save();
        }
    }

    public void SaveImmediately()
    {
        PlayerPrefs.Save();
    }

    private static ____GamePref _pref = null;
}
