/*
 * Drives one potion tile that can also appear as an unopened chest. Awake hooks trigger and drag
 * callbacks on the ImgYao object, so it must run before InitData, which sets the data, art and
 * level badge. Clicking opens a chest in place. Dragging an ordinary potion leaves a faded copy
 * behind, tracks the tile it overlaps through trigger events, and on release either reports a
 * merge through RemoveYao or tweens back. OnDestroy clears the callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class YaoItem : MonoBehaviour
{
    /// <summary>
    /// Called with (dragged item, target item) when a drop qualifies as a merge; the handler
    /// decides what the merge does.
    /// </summary>
    public Action<YaoItem, YaoItem> RemoveYao;


    public YaoVo CurVo;
    public YaoSite CurSite;

    public Image ImgYao;
    public Image ImgTxt;
    public Text TextLevel;
    public Button Btn;

    public GameObject ObjTeXiao;

    /// <summary>
    /// Built on the first drag and reused, only hidden and shown, on later drags.
    /// </summary>
    Image ImgCloneGray;

    /// <summary>
    /// Copied from CurSite.Type; DanLu marks an ordinary potion, and any other value blocks
    /// dragging, merging and overlap tracking.
    /// </summary>
    private CreateYaoType _BaoXiangType;
    private ColliderEvent cEvent;
    private DragEvent dEvent;

    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OnBaoXiang);
    }

    public void InitData(YaoVo vo,YaoSite site)
    {
        CurVo = vo;
        CurSite = site;


        string strPath = "";
        bool bBaoXiang = CurSite.Type != (int)CreateYaoType.DanLu;

        //额外的宝箱，  
        _BaoXiangType = (CreateYaoType)CurSite.Type;
        // BaoXiang and BaoXiangS get their own chest art; every other type uses the potion art
        // named by vo.res.
        switch(_BaoXiangType)
        {
            case CreateYaoType.BaoXiang:
                strPath = "Image/zhuJieMian/ui_baoxiang01";
                break;
            case CreateYaoType.BaoXiangS:
                strPath = "Image/mainUIPart/yaoMax";
                break;
            default:
                strPath = UIHelper.GetYaoPath(vo.res);
                break;
        }

        // Relies on Awake having fetched dEvent; chests are not draggable and hide the level text.
        dEvent.enabled = !bBaoXiang;
        TextLevel.enabled = !bBaoXiang;


        Texture2D txTmp = ResPool.GetTexture(strPath);
        if (txTmp != null)
        {
            // Uses the whole texture with a centered pivot. If loading failed, the previous sprite
            // stays but SetNativeSize still runs.
            ImgYao.sprite = Sprite.Create(txTmp, new Rect(0, 0, txTmp.width, txTmp.height), new Vector2(0.5f, 0.5f));
        }
        ImgYao.SetNativeSize();



        // The badge is loaded for chests too, then hidden by the next step until the chest is
        // opened.
        Sprite sprite = GetImageTextNum(CurVo.level);
        ImgTxt.sprite = sprite;

        ImgTxt.enabled = !bBaoXiang;
    }

    /// <summary>
    /// Levels 1 to 13 map to ui_dengji01 to ui_dengji13; any other value, such as 0 or 20, falls to
    /// ui_dengji14. For example, level 7 gives "Image/monster/ui_dengji07".
    /// </summary>
    Sprite GetImageTextNum(int iNum)
    {
        string strPath = "Image/monster/";
        switch (iNum)
        {
            case 1:
                strPath += "ui_dengji01";
                break;
            case 2:
                strPath += "ui_dengji02";
                break;
            case 3:
                strPath += "ui_dengji03";
                break;
            case 4:
                strPath += "ui_dengji04";
                break;
            case 5:
                strPath += "ui_dengji05";
                break;
            case 6:
                strPath += "ui_dengji06";
                break;
            case 7:
                strPath += "ui_dengji07";
                break;
            case 8:
                strPath += "ui_dengji08";
                break;
            case 9:
                strPath += "ui_dengji09";
                break;
            case 10:
                strPath += "ui_dengji10";
                break;
            case 11:
                strPath += "ui_dengji11";
                break;
            case 12:
                strPath += "ui_dengji12";
                break;
            case 13:
                strPath += "ui_dengji13";
                break;
            default:
                strPath += "ui_dengji14";
                break;
        }

        Texture2D txTmp = ResPool.GetTexture(strPath);
        if (txTmp != null)
        {
            return Sprite.Create(txTmp, new Rect(0, 0, txTmp.width, txTmp.height), new Vector2(0.5f, 0.5f));
        }
        return null;
    }

    /// <summary>
    /// Opening turns the chest into an ordinary potion in place. Writing DanLu back to the site
    /// keeps the opened state, and disabling the button stops a second open. An ordinary potion has
    /// nothing to open.
    /// </summary>
    void OnBaoXiang()
    {
        if (_BaoXiangType == CreateYaoType.DanLu)
        {
            return;
        }

        _BaoXiangType = CreateYaoType.DanLu;
        CurSite.Type = (int)_BaoXiangType;

        Btn.enabled = false;
        ImgTxt.enabled = true;

        dEvent.enabled = true;


        UIHelpPart.PlayTeXiaoBaoXiangOpenTexiao(this.transform.position);

        Texture2D txTmp = ResPool.GetTexture(UIHelper.GetYaoPath(CurVo.res));
        // Switching off and on again reactivates the effect object, so whatever runs on enable
        // starts over.
        if (ObjTeXiao != null)
        {
            ObjTeXiao.SetActive(false);
            ObjTeXiao.SetActive(true);
        }
        if (txTmp != null)
        {
            ImgYao.sprite = Sprite.Create(txTmp, new Rect(0, 0, txTmp.width, txTmp.height), new Vector2(0.5f, 0.5f));
        }
        ImgYao.SetNativeSize();
    }

    private void Awake()
    {
        // Both components are expected on the ImgYao object; the stay and drag callbacks are wired
        // but empty.
        cEvent = ImgYao.gameObject.GetComponent<ColliderEvent>();
        cEvent.OnTriggerEnterYao = OnTriggerEnterYao;
        cEvent.OnTriggerExitYao = OnTriggerExitYao;
        cEvent.OnTriggerStayYao = OnTriggerStayYao;

        dEvent = ImgYao.gameObject.GetComponent<DragEvent>();
        dEvent.OnBeginDragYao = OnBeginDragYao;
        dEvent.OnDragYao = OnDragYao;
        dEvent.OnEndDragYao = OnEndDragYao;
    }

    private void OnBeginDragYao(GameObject obj)
    {
        if (_BaoXiangType != CreateYaoType.DanLu)
        {
            return;
        }

        if (ImgCloneGray == null)
        {
            // The faded copy stays at the original spot while the real image moves. Its collider
            // and ColliderEvent are disabled so it plays no part in overlap detection.
            ImgCloneGray = Instantiate(ImgYao);
            UIHelper.SetGrayImage(ImgCloneGray, true);
            ImgCloneGray.transform.SetParent(transform);
            ImgCloneGray.transform.localScale = Vector3.one;

            BoxCollider boxCollider = ImgCloneGray.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }

            ColliderEvent collider = ImgCloneGray.GetComponent<ColliderEvent>();
            if (collider != null)
            {
                collider.enabled = false;
            }

            ImgCloneGray.transform.localPosition = ImgYao.transform.localPosition;
        }
        else
        {
            ImgCloneGray.gameObject.SetActive(true);
        }

        // Moving the parent to the last sibling draws it above the other tiles while dragging.
        ImgYao.transform.parent.SetAsLastSibling();
    }

    private void OnDragYao(GameObject obj)
    {
    }

    private void OnEndDragYao(GameObject obj)
    {
        bool bMerge = false;

        if (ObjOtherYao != null)
        {
            YaoItem item = ObjOtherYao.GetComponent<YaoItem>();
            if (item != null)
            {
                // A merge needs the same potion id; of the chest types, only a BaoXiang target is
                // excluded by this test.
                if (item.CurVo.id == CurVo.id && item._BaoXiangType != CreateYaoType.BaoXiang)
                {
                    bMerge = true;
                }
            }
        }

        //额外宝箱，不可移动
        if (_BaoXiangType != CreateYaoType.DanLu)
        { 
            // Chests never merge, even if an overlap was recorded.
            bMerge = false;
        }

        if (bMerge)
        {
            if (RemoveYao != null)
            {
                RemoveYao(this, ObjOtherYao.GetComponent<YaoItem>());
            }
        }
        else
        {
            if (ImgCloneGray != null)
            {
                ImgCloneGray.gameObject.SetActive(false);
            }
            // With no merge, the image tweens back to its parent's origin over 0.5 seconds.
            obj.transform.DOLocalMove(Vector3.zero, 0.5f);
        }
    }

    private void OnTriggerExitYao(GameObject obj)
    {
        if (_BaoXiangType != CreateYaoType.DanLu)
        {
            return;
        }

        // Only the tracked object clears the slot. Entering A then B tracks B; leaving A keeps B.
        if (ObjOtherYao == obj)
        {
            ObjOtherYao = null;
        }
    }

    private void OnTriggerStayYao(GameObject obj)
    {
    }

    /// <summary>
    /// The last tile image the dragged image entered; the merge candidate when the drag ends.
    /// </summary>
    private GameObject ObjOtherYao;
    private void OnTriggerEnterYao(GameObject obj)
    {
        if(_BaoXiangType != CreateYaoType.DanLu)
        {
            return;
        }
        ObjOtherYao = obj;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()
    {
        // The components are fetched again, and their callbacks cleared, so they no longer call
        // into this destroyed item.
        ColliderEvent cEvent = ImgYao.gameObject.GetComponent<ColliderEvent>();
        cEvent.OnTriggerEnterYao = null;
        cEvent.OnTriggerExitYao = null;
        cEvent.OnTriggerStayYao = null;

        DragEvent dEvent = ImgYao.gameObject.GetComponent<DragEvent>();
        dEvent.OnBeginDragYao = null;
        dEvent.OnDragYao = null;
        dEvent.OnEndDragYao = null;
    }
}
