/*
 * A serializable plain record for one Yao entry, holding four integers and one string.
 */
using UnityEngine;

[System.Serializable]
public class YaoVo
{
    public int level;
    public int output;
    public int cost;
    public string res;
    public int id;

}
