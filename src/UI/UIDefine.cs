/*
 * Lists UI identifiers; None is 0, and Max is 8, one past the last named entry.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace UI
{
    public enum UIDefine
    {
        None,
        AddLingTip,
        YaoItem,
        LevelUpBaoXiangPart,
        CostZuanPart,
        QianDaoPart,
        QianDaoItem,
        QianDaoItemEx,
        Max
    }
}
