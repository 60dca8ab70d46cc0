/*
 * Animates record frames and button feedback for a View, reacting to the Appear and Disappear
 * messages it registers for. Only an instance named record(Clone) collects its first four children
 * as frames and slides them in on Awake. Disappear slides them out one by one and then destroys
 * the panel. The index counters are never reset, so each sequence runs at most once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class UIAnim : View {

	private Vector3 clickScale;
	private List<GameObject> goList;  //相框列表
	private int appearIndex;

    private int disappearIndex;
    void Awake()
    {
        m_kMsgList = new List<string>()
        {
            "Disappear",
            "Appear",
        };

        //添加监听消息
        RegisterMessages(this, m_kMsgList);

        disappearIndex = 3;
		appearIndex = 0;
		if (this.transform.name == "record(Clone)")
		{
			goList = new List<GameObject> ();
			//添加本次相框
			for (int i = 0; i < 4; i++) {
				GameObject go = transform.GetChild (i).gameObject;
				goList.Add(go);
			}
			StartCoroutine (Appear (goList));
		}


    }

    void Start() {
        clickScale = Vector3.one * 1.5f;
    }

    IEnumerator Appear(List<GameObject> goList)
    {
        if (transform.name == "record(Clone)")
        {
            while (appearIndex < 4)
            {
                // Waiting one frame between items staggers the four slides to x 0, and each slide
                // lasts 0.2 s.
                goList[appearIndex].transform.DOLocalMove(new Vector3(0, goList[appearIndex].transform.localPosition.y, 0), .2f);
                appearIndex++;
                yield return 0;
            }
        }
    }

	IEnumerator Disappear(List<GameObject> goList)
	{
		if (transform.name == "record(Clone)")
		{
			// Frames go from the last to the first, 0.1 s apart, each sliding to x 1000 over 0.8
			// s.
			while (disappearIndex > -1)
			{
				goList[disappearIndex].transform.DOLocalMove(new Vector3(1000, goList[disappearIndex].transform.localPosition.y, 0), .8f);
				for(int i = 0; i < goList[disappearIndex].transform.childCount;i ++)
				{
					// The images under child 0 fade out, and every other child must have a Text.
					if(i == 0)
					{
						for(int j = 0;j < goList[disappearIndex].transform.GetChild(0).childCount;j++)
						{
							goList[disappearIndex].transform.GetChild (0).GetChild (j).GetComponent<Image> ().DOFade(0,.4f);
						}
					}
					else
					{
						goList[disappearIndex].transform.GetChild (i).GetComponent<Text> ().DOFade (0, .4f);
					}
				}
				disappearIndex--;
				yield return new WaitForSeconds(0.1f);
			}
			// The panel destroys itself once the last frame's slide is over.
			yield return new WaitForSeconds(.8f);
			// After the four starts and this wait, the panel is destroyed about 1.2 s after
			// Disappear began.
			if (disappearIndex < 0 && gameObject != null)
			{
				DestroyImmediate(gameObject);
			}
		}
	}

    public void BtnClickDown(GameObject go)
    {
        Button bt = go.GetComponent<Button>();
        // Only enabled buttons grow to 1.5 times their size on press and shrink back on release.
        if (bt.enabled) {
            bt.GetComponent<RectTransform>().DOScale(clickScale, 0.2f);
        }
    }

    public void BtnClickUpAndExit(GameObject go)
    {
        Button bt = go.GetComponent<Button>();
        if (bt.enabled) {
            bt.GetComponent<RectTransform>().DOScale(Vector3.one, 0.2f);
        }
    }

	public void CueClickAnim(GameObject go)
	{		
		Text t = go.GetComponent<Text>();
		Color col = t.color;
		// Only a fully opaque text starts the fade, so a tap mid-fade is ignored; the colour is
		// restored after hiding so the text reappears opaque.
		if (t.color.a != 1) {
			return;
		}
		t.DOFade(0, 2f).onComplete = delegate(){
			t.color = col;
			go.SetActive(false);
		};
	}

    public void GuideClickAnim(GameObject go)
    {   
		go.transform.DOScale(1.1f, 0.1f).onComplete = delegate () {
			go.transform.DOScale(1, 0.1f);};
    }

    public override void OnMessage(IMessage kMsg)
    {
        switch (kMsg.Name)
        {
            case "Disappear":
                StartCoroutine(Disappear(goList));
                break;

            case "Appear":
                StartCoroutine(Appear(goList));
                break;
        }
    }

    void OnDestroy()
    {
        //卸载监听消息
        RemoveMessages(this, m_kMsgList);
    }

}
