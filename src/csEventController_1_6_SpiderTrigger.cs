/*
 * Hides the spider at start and, while the activation key is Y and the event-over key is not,
 * shows a popup on each tile pass; the SpiderAppear tag then reaches Listener, which hides the
 * keypad and shows the spider.
 */
using mPack;
using PreviewLabs;
using System.Collections.Generic;
using UnityEngine;

public class csEventController_1_6_SpiderTrigger : csTileEventBase {

    public GameObject mSpider;

    public string mActivateKey = string.Empty;
    public string mEventOverKey = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();

        // The spider starts hidden at every load, whatever the saved keys hold.
        mSpider.SetActive(false);
    }

    public override void PassTile()
    {
        base.PassTile();

        // Any value other than Y leaves the trigger idle; this class never writes the event-over
        // key, so passing can repeat the popup.
        if(mInfoController.GetStringData(mActivateKey) == "Y")
        {
            if (mInfoController.GetStringData(mEventOverKey) == "Y")    // 이벤트가 종료되었으면 더이상 실행시키지 않는다.
                return;

            // Passing this object with the tag SpiderAppear ties the popup to Listener below.
            mPlayController.ShowMessagePopup(LO.String("text_1_6_7"), this, "SpiderAppear", 0);
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if(_tag == "SpiderAppear")
        {
            mPlayController.HideKeyPad();
            mSpider.SetActive(true);
        }
    }
}
