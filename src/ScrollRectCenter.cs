/*
 * Snaps a scroll view to its nearest child after a drag, and shows the child under the current
 * scroll position as a separate animated preview with its voice clip and name. Start records, for
 * each child, the content position that centres it. OnEndDrag picks the closest of these and
 * Update eases the content towards it until it is near enough. OnBeginDrag stops that easing so it
 * does not fight the finger. Separately, Update reads the content position each frame and swaps
 * the preview whenever the scroll reaches a different child.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ScrollRectCenter : MonoBehaviour, IEndDragHandler, IDragHandler, IBeginDragHandler
{
	private List<UnityEngine.AudioClip> clipList;
	private List<string> nameList;
    private Text nameText;
	public ScrollDir Dir;
	private Transform display;
	/// <summary>
	/// 动画到达目标点之前，通过此变量来锁定ScrollView
	/// </summary>
	private bool _isCentering;
    private ScrollRect _scrollView;
    private Transform _content;

    /// <summary>
    /// 根据速度确定滑动时间
    /// </summary>
    public float MoveToCenterSpeed = 10f;

    /// <summary>
    /// 用来存储SCrollView中所有子节点的位置
    /// </summary>
    private List<float> _childrenPos = new List<float>();

    /// <summary>
    /// 目标位置
    /// </summary>
    private float _targetPos;

	private Scrollbar _scrollBar;

	/// <summary>
	/// 当前scroll指向的图片
	/// </summary>
    public GameObject CurCenterChildItem
    {
        get
        {
            GameObject item = null;
            // Index 0 before any drag ends, and null if the index is out of range, such as the -1
            // that an empty child list gives.
            if (_content != null && _curCenterChildIndex >= 0 && _curCenterChildIndex < _content.childCount)
            {
                item = _content.GetChild(_curCenterChildIndex).gameObject;
            }
            return item;
        }
    }


    void Awake()
    {
		nameText = transform.parent.Find("name").GetComponent<Text>();
		clipList = new List<UnityEngine.AudioClip>();
		nameList = new List<string>();
		clipList.Add(Resources.Load ("Audio/Role/Messi/positive02") as AudioClip);
		clipList.Add(Resources.Load("Audio/Role/Balotelli/positive02") as AudioClip);
		clipList.Add(Resources.Load("Audio/Role/CRonaldo/positive02") as AudioClip);
		nameList.Add("Messi");
		nameList.Add("Balotelli");
		nameList.Add("CRonaldo");
		// The preview is placed under the third child of this object, and that child's first child
		// is replaced on each change.
		display = transform.GetChild (2);
		endDrag = true;
		// Awake needs at least two AudioSources here; an effect setting of 2 mutes both, and a
		// missing key counts as 1 and leaves them on.
		audio = GetComponents<AudioSource> ();
		if (PlayerPrefs.GetInt("effect",1) == 2)
		{
			audio[0].mute = true;
			audio[1].mute = true;
		}
		else {
			audio[0].mute = false;
			audio[1].mute = false;
		}
    }

    void Start()
    {
        _scrollView = GetComponent<ScrollRect>();
        _content = _scrollView.content;
        // A child is centred when the content has moved back by the sizes of the children before it.
        float pos = 0;
        // With three children 400 wide, the horizontal positions are 0, -400 and -800; vertical
        // positions grow positive instead.
        for (int i = 0; i < _content.childCount; i++)
        {
            _childrenPos.Add(pos);
            if (Dir == ScrollDir.Horizontal)
                pos -= GetChildItemWidth(i);
            else
                pos += GetChildItemHeight(i);
        }
    }

    private float GetChildItemWidth(int index)
    {
        Transform child = _content.GetChild(index);
        RectTransform rt = child as RectTransform;
        return rt.sizeDelta.x;
    }

	private float GetChildItemHeight(int index)
	{
		Transform child = _content.GetChild(index);
		RectTransform rt = child as RectTransform;
		return rt.sizeDelta.y;
	}

	bool endDrag;
	private int center;
	private float lastPos;

	/// <summary>
	/// audio[0]  指向音乐  audio[1]  人物台词
	/// </summary>
	private AudioSource[] audio;

	/// <summary>
	/// 当前中心的child索引
	/// </summary>
	private int _curCenterChildIndex;
	/// <summary>
	/// 世界坐标转换 
	/// </summary>
	private Vector3 screenPos;
	void Update()
    {
		// Each child is taken as 400 units wide (or high), so a content x of -820 gives x = 2.05
		// and rounds to child 2.
		float x = (Dir == ScrollDir.Horizontal ? - _content.localPosition.x : _content.localPosition.y)/400;
		// With center 0, x = 0.6 fires and moves the preview to child 1; after that, x must fall
		// to 0.5 or reach 1.5 before the next change.
		float nearest = Mathf.Round(x);
		// This fires once the scroll is at least half a child away from the last centred index.
		if(Mathf.Abs(x - center)>=0.5f && nearest>-1 && nearest < _content.childCount )
		{
			// The old preview is removed at once so the new copy takes its place.
			Object.DestroyImmediate (display.GetChild (0).gameObject);
			GameObject go = _content.GetChild ((int)nearest).gameObject;
			GameObject copy = GameObject.Instantiate (go, display);
			copy.transform.localPosition = Vector3.zero;
			copy.GetComponent<Spine.Unity.SkeletonGraphic> ().enabled = true;
			copy.GetComponent<Spine.Unity.SkeletonGraphic> ().AnimationState.SetAnimation (0,"victory", true);
			audio [1].clip = clipList [(int)nearest];
			audio [1].Play ();
			nameText.text = nameList [(int)nearest];
			// The content child now shown in the preview stops animating, and the previous
			// centre's animation is turned back on.
			_content.GetChild ((int)nearest).GetComponent<Spine.Unity.SkeletonGraphic> ().enabled = false;
			_content.GetChild (center).GetComponent<Spine.Unity.SkeletonGraphic> ().enabled = true;
			center = (int)nearest;
			audio [0].Play ();
		}

		if (_isCentering)
		{
			Vector3 contentPos = _content.localPosition;

			switch (Dir)
			{
			case ScrollDir.Horizontal:
				// Each frame covers a fraction of the remaining distance: at speed 10 and 0.02 s
				// per frame that is 20%, so 100 units left becomes 80.
				contentPos.x = Mathf.Lerp(_content.localPosition.x, _targetPos, MoveToCenterSpeed * Time.deltaTime);
				_content.localPosition = contentPos;
				// Horizontal easing stops within 0.05 units and vertical easing within 0.01.
				if(System.Math.Abs(_content.localPosition.x - _targetPos) < 0.05f)
				{
					_isCentering = false;
				}
				break;
			case ScrollDir.Vertical:
				contentPos.y = Mathf.Lerp(_content.localPosition.y, _targetPos, MoveToCenterSpeed * Time.deltaTime);
				_content.localPosition = contentPos;
				if (System.Math.Abs(_content.localPosition.y - _targetPos) < 0.01f)
				{
					_isCentering = false;
				}
				break;
			}
		}
    }

	IEnumerator wait()
	{
		yield return new WaitForSeconds (1);
	}

	/// <summary>
	/// 重写的方法
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnDrag(PointerEventData eventData)
    {
		endDrag = false;
    }

    /// <summary>
    /// 重写的方法
    /// </summary>
    /// <param name="eventData"> 事件</param>
    public void OnEndDrag(PointerEventData eventData)
    {
		endDrag = true;
        switch (Dir)
        {
            case ScrollDir.Horizontal:
                // The nearest recorded centre becomes the target, and its index is stored for
                // CurCenterChildItem.
                _targetPos = FindClosestChildPos(_content.localPosition.x, out _curCenterChildIndex);
                break;
            case ScrollDir.Vertical:
                _targetPos = FindClosestChildPos(_content.localPosition.y, out _curCenterChildIndex);
                break;
        }
        _isCentering = true;
    }

    /// <summary>
    /// 找到最接近中央的一个Child
    /// </summary>
    /// <param name="currentPos">当前位置</param>
    /// <returns>最小移动距离</returns>
    private float FindClosestChildPos(float currentPos, out int curCenterChildIndex)
    {
        float closest = 0f;
        float closestDelta = Mathf.Infinity;
        // With no children the loop does not run, so 0 and index -1 are returned.
        curCenterChildIndex = -1;
        // The strict comparison keeps the earlier child on a tie, so content at -200, between 0
        // and -400, targets child 0.
        for (int i = 0; i < _childrenPos.Count; ++i)
        {
            float pos = _childrenPos[i];
            float delta = Mathf.Abs(pos - currentPos);
            if (delta < closestDelta)
            {
                closestDelta = delta;
                closest = pos;

                curCenterChildIndex = i;
            }
        }
        return closest;
    }

    /// <summary>
    /// 重写的方法
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        _isCentering = false;
    }

	public void RoleIndex()
	{
		Debug.Log ("center = " + center);
		// Saves the preview's child index as the chosen role, not the index of the snapped child.
		PlayerPrefs.SetInt ("role", center);
	}
}

/// <summary>
/// Chooses whether the scroll view is read along x or along y.
/// </summary>
public enum ScrollDir
{
	Horizontal,
	Vertical
}
