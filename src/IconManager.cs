/*
 * Shows up to six cross-promotion icons on Android and rotates them on click. Start wires
 * Icon01–04 under "bottomIcons" and Icon05–06 under "topIcons", then calls OpenIcons. OpenIcons
 * asks Java how many promoted games exist and, once, gives buttons promotion indices through
 * SetSprite. Each button's current index lives in its m_clickID field, and m_iconIndexUnused holds
 * indices not on screen. A click reports the shown index, swaps the button to a random unused
 * index and returns the clicked one to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 冒泡游戏 Icon互推功能
/// </summary>
public class IconManager : MonoBehaviour
{
    private static bool isExist = false;
    private static IconManager _instance = null;

    private Button m_iconBtn01, m_iconBtn02, m_iconBtn03, m_iconBtn04, m_iconBtn05, m_iconBtn06;
    private RectTransform m_topIconRoot;    //顶部图片组
    private RectTransform m_bottomIconRoot; //底部图片组

    /// <summary>
    /// Pool of promotion indices not shown on a filled button, with no duplicates, since each swap
    /// removes one value and adds another.
    /// </summary>
    private List<int> m_iconIndexUnused;

    private int iconCount;              //已打开Icon互推客户端数量
    private int m_clickID01;            //点击的图标ID
    /// <summary>
    /// These defaults matter only for buttons SetSprite never filled; SetSprite overwrites them
    /// with the index actually shown.
    /// </summary>
    private int m_clickID02 = 1;
    private int m_clickID03 = 2;
    private int m_clickID04 = 3;
    private int m_clickID05 = 4;
    private int m_clickID06 = 5;
    private int designIconCount = 6;    //设计师安排图标的数量
    /// <summary>
    /// Keeps initIconImage from running twice, which would put every index into the pool a second
    /// time.
    /// </summary>
    private bool isInit = false;        //是否已经初始化Icon

    public static IconManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new IconManager();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (!isExist)
        {
            DontDestroyOnLoad(gameObject);
            isExist = true;
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        m_bottomIconRoot = transform.Find("bottomIcons").GetComponent<RectTransform>();
        m_topIconRoot = transform.Find("topIcons").GetComponent<RectTransform>();
        //获取组件Button
        m_iconBtn01 = m_bottomIconRoot.Find("Icon01").GetComponent<Button>();
        m_iconBtn02 = m_bottomIconRoot.Find("Icon02").GetComponent<Button>();
        m_iconBtn03 = m_bottomIconRoot.Find("Icon03").GetComponent<Button>();
        m_iconBtn04 = m_bottomIconRoot.Find("Icon04").GetComponent<Button>();
        m_iconBtn05 = m_topIconRoot.Find("Icon05").GetComponent<Button>();
        m_iconBtn06 = m_topIconRoot.Find("Icon06").GetComponent<Button>();
        //初始化监听
        m_iconBtn01.onClick.AddListener(OnBtnClicked01);
        m_iconBtn02.onClick.AddListener(OnBtnClicked02);
        m_iconBtn03.onClick.AddListener(OnBtnClicked03);
        m_iconBtn04.onClick.AddListener(OnBtnClicked04);
        m_iconBtn05.onClick.AddListener(OnBtnClicked05);
        m_iconBtn06.onClick.AddListener(OnBtnClicked06);
        //创建Icon未曾使用的列表
        m_iconIndexUnused = new List<int>();
        //打开icon互推
        Instance.OpenIcons();
    }

    /// <summary>
    /// //初始化图标资源
    /// </summary>
    private void initIconImage()
    {
        // Example: with 5 games the pool starts as 0–4, the 4–5 branch gives bottom buttons 1–4
        // indices 0–3, and the pool ends as {4}. With 3 games, top buttons 5 and 6 get 0 and 1,
        // leaving {2}. With 6 or more, all six buttons get 0–5 and any extra indices stay pooled.
        for (int i = 0; i < iconCount; i++)
        {
            m_iconIndexUnused.Add(i);//给未使用的图标添加映射下标
        }
        if (iconCount >= 2 && iconCount < 4)
        {
            for (int i = 0; i < 2; i++)
            {
                SetSprite(i + 5, i);
                m_iconIndexUnused.Remove(i);
            }
        }
        else if (iconCount >= 4 && iconCount < designIconCount)
        {
            for (int i = 0; i < 4; i++)
            {
                SetSprite(i + 1, i);
                m_iconIndexUnused.Remove(i);
            }
        }
        else if (iconCount >= designIconCount)
        {
            for (int i = 0; i < designIconCount; i++)
            {
                SetSprite(i + 1, i);
                m_iconIndexUnused.Remove(i);
            }
        }
    }

    private void SetSprite(int btnID, int index)
    {
        string iconUrl = AndroidManager.GetIconURL(index);        //获取Icon图片地址
        Debug.Log("图片地址：" + iconUrl);
        //获取Image组件
        Image iconImg = null;
        // btnID 1–6 selects the button and records index as what that button will report when
        // clicked. Any other btnID leaves iconImg null.
        switch (btnID)
        {
            case 1:
                iconImg = m_iconBtn01.GetComponent<Image>();
                m_clickID01 = index;
                break;
            case 2:
                iconImg = m_iconBtn02.GetComponent<Image>();
                m_clickID02 = index;
                break;
            case 3:
                iconImg = m_iconBtn03.GetComponent<Image>();
                m_clickID03 = index;
                break;
            case 4:
                iconImg = m_iconBtn04.GetComponent<Image>();
                m_clickID04 = index;
                break;
            case 5:
                iconImg = m_iconBtn05.GetComponent<Image>();
                m_clickID05 = index;
                break;
            case 6:
                iconImg = m_iconBtn06.GetComponent<Image>();
                m_clickID06 = index;
                break;
        }

        SyncImage.Instance.SetAsyncImage(iconUrl, iconImg);      //异步获取图片
    }

    /// <summary>
    /// 显示icon 参数为 true 表示对应的位置的图标显示
    /// </summary>
    /// <param name="isShowTop"></param>
    /// <param name="isShowBottom"></param>
    private void ShowIcon(bool isShowTop, bool isShowBottom)
    {
        m_topIconRoot.gameObject.SetActive(isShowTop);
        m_bottomIconRoot.gameObject.SetActive(isShowBottom);
    }

    /// <summary>
    /// 在Android平台打开Icon
    /// </summary>
    public void OpenIcons()
    {
        //只有在Android平台下才打开
        if (Application.platform == RuntimePlatform.Android)
        {
            // Depends on Start having found the rows and created the pool. The count is re-read on
            // every call, but images are assigned only on the first call with at least 2 games;
            // later calls only change which rows are visible.
            iconCount = AndroidManager.GetIconCount();      //获取已打开的客户量总数
            //若未初始化Icon且注册了两款或更多
            if (!isInit && iconCount >= 2)
            {
                initIconImage();                //初始化图标资源
                isInit = true;
            }
            Debug.Log("打开Icon互推");
            // Visibility matches what initIconImage filled: 2–3 games use the two top buttons, 4–5
            // the four bottom ones, and 6 or more both rows.
            if (iconCount < 2)      //少于两款
            {
                ShowIcon(false, false);  //隐藏所有的icon
            }
            else if (iconCount >= 2 && iconCount < 4)    //2到3款
            {
                ShowIcon(true, false);   //先默认只显示顶部icon
            }
            else if (iconCount >= 4 && iconCount < designIconCount)    //4到5款
            {
                ShowIcon(false, true);  //先默认只显示底部icon
            }
            else if (iconCount >= designIconCount)    //注册6款
            {
                ShowIcon(true, true);    //两部icon全部显示
            }
        }
        else
        {
            ShowIcon(false, false);     //非Android平台隐藏icon
        }
    }

    /// <summary>
    /// 关闭Icon互推组件
    /// </summary>
    public void CloseIcons()
    {
        // Off Android the icons were already hidden by OpenIcons, so nothing is done there.
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("关闭Icon互推");
            ShowIcon(false, false);
        }
    }

    /// <summary>
    /// 点击
    /// </summary>
    private void OnBtnClicked01()
    {
        // Reports the index currently shown, before the swap replaces it.
        AndroidManager.OnIconClicked(m_clickID01);
        updateIconFromList(1, m_clickID01);
    }
    private void OnBtnClicked02()
    {
        AndroidManager.OnIconClicked(m_clickID02);
        updateIconFromList(2, m_clickID02);
    }
    private void OnBtnClicked03()
    {
        AndroidManager.OnIconClicked(m_clickID03);
        updateIconFromList(3, m_clickID03);
    }
    private void OnBtnClicked04()
    {
        AndroidManager.OnIconClicked(m_clickID04);
        updateIconFromList(4, m_clickID04);
    }
    private void OnBtnClicked05()
    {
        AndroidManager.OnIconClicked(m_clickID05);
        updateIconFromList(5, m_clickID05);
    }
    private void OnBtnClicked06()
    {
        AndroidManager.OnIconClicked(m_clickID06);
        updateIconFromList(6, m_clickID06);
    }

    /// <summary>
    /// 点击后更新图片
    /// </summary>
    /// <param name="btnIndex">按钮的下标</param>
    /// <param name="clickID"></param>
    private void updateIconFromList(int btnIndex, int clickID)
    {
        // With exactly 4 or 6 games every index is already on screen, so the pool is empty and a
        // click is only reported.
        if (m_iconIndexUnused.Count > 0)
        {
            //随机获取一个整数
            int ranInex = Random.Range(0, m_iconIndexUnused.Count);
            // Example: with pool {4}, clicking button 2 while it shows 1 takes 4, leaves the pool
            // as {1}, and button 2 now shows 4. The int Random.Range excludes its upper bound, so
            // the position is always valid.
            int iconIndex = m_iconIndexUnused[ranInex];
            //移除列表中对应的整数
            m_iconIndexUnused.Remove(iconIndex);
            //添加点击过的整数
            m_iconIndexUnused.Add(clickID);
            //更新图标
            SetSprite(btnIndex, iconIndex);
        }
        else
        {
            Debug.Log("未使用的Icon列表为空");
        }
    }
}
