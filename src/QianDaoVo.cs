/*
 * A sign-in reward row whose two comma-separated strings are parsed lazily into two-element
 * integer arrays.
 */
using UnityEngine;

//签到奖励表
public class QianDaoVo
{
    public int id;
    public string jiangli01;
    public string jiangli02;
    
    /// <summary>
    /// These are public backing fields. Assigning an array to them directly skips the parsing in
    /// the getters.
    /// </summary>
    public int[] _jiangli01s;
    public int[] _jiangli02s;
    public int[] jiangli01s
    {
        get
        {
            if (_jiangli01s == null && !string.IsNullOrEmpty(jiangli01))
            {
                // The array always has size two. "3,50" becomes [3,50], and a single number leaves
                // the second slot at 0. A third value goes past the end of the array and throws.
                _jiangli01s = new int[2];
                string[] strs = jiangli01.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    _jiangli01s[i] = System.Convert.ToInt32(strs[i]);
                }
            }
            // Stays null while the source string is null or empty, and that check runs again on
            // every read.
            return _jiangli01s;
        }
    }
    public int[] jiangli02s
    {
        get
        {
            if (_jiangli02s == null && !string.IsNullOrEmpty(jiangli02))
            {
                _jiangli02s = new int[2];
                string[] strs = jiangli02.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    _jiangli02s[i] = System.Convert.ToInt32(strs[i]);
                }
            }
            return _jiangli02s;
        }
    }
}
