/*
 * A plain record of integer and string fields for one GuaiWu table entry. It holds no logic.
 */
using UnityEngine;

public class GuaiWuVo
{
    public int id;
    public int guaiwuid;
    public int level;
    public int guaiwuxue;
    public int xiling;
    public string guaiwuxiling;
    public string guaiwuxiao;
    public int guaiwusiwang;
}
