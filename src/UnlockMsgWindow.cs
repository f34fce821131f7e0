/*
 * Fills the unlock dialog's labels, either with a localized cost message and the cost or with a
 * need-more-points message.
 */
using UnityEngine;
using System.Text;

public class UnlockMsgWindow : MonoBehaviour {

    public UILabel unlockMsg;
    public UILabel unlockValue;

    public void UpdateUnlockNormalMsg(int unlockPoint)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat(Localization.Get("unlockmsg2"), unlockPoint);
        unlockMsg.text = sb.ToString();

        StringBuilder sb2 = new StringBuilder();
        // Shows the cost as a deduction, for example "- 300".
        sb2.AppendFormat("- {0}", unlockPoint);
        unlockValue.text = sb2.ToString();
    }

    public void UpdateNeedMorePointsMsg()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat(Localization.Get("morepoint"));
        unlockMsg.text = sb.ToString();
    }
}
