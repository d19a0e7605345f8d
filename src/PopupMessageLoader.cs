/*
 * Shows a caller-set MyMessage in its Text, so MyMessage must be set before Init is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMessageLoader : PopupLoader
{
    public Text Message;

    public string MyMessage { get; set; }

    public override void Init()
    {
        Message.text = MyMessage;
        base.Init();
    }


}
