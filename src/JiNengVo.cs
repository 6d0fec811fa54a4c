/*
 * A plain record of six integers and one string for each entry. It holds no logic.
 */
using UnityEngine;

//技能表
public class JiNengVo
{
    public int id;
    public int jinengid;
    public int level;
    public int xulizhi;
    public int xulixiaochuzhi;
    public int jinengshanghai;
    public string jinengziyuan;
}
