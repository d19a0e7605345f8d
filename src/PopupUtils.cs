/*
 * Builds popups from pooled prefabs. Each method instantiates one, parents it under a canvas
 * holder and sets its loader's fields, then calls Init last so that Init sees those fields.
 * Messages replace earlier messages in their own holder, while the other popups stack in the
 * shared popup holder.
 */
using UnityEngine;

public static class PopupUtils
{
	public static GameObject LoadMessage(string message)
	{
		CanvasManager.Instance.MessageHolder.gameObject.SetActive(true);
		// Clears any earlier message so that only the new one remains. Destroy takes effect at the
		// end of the frame, and the new child is added after this loop, so it is not removed.
		foreach (Transform child in CanvasManager.Instance.MessageHolder)
		    Object.Destroy(child.gameObject);

		var obj = Object.Instantiate(PrefabPool.Instance.PopupMessagePrefab);
		obj.transform.SetParent(CanvasManager.Instance.MessageHolder, false);

		var loader = obj.GetComponent<PopupMessageLoader>();
		loader.MyMessage = message;
		loader.CurrentMode = PopupLoader.Mode.Fade;
		loader.Init();

		return obj;
	}

	public static GameObject LoadConfirm(string message)
	{
		var obj = Object.Instantiate(PrefabPool.Instance.PopupConfirmPrefab);
		obj.transform.SetParent(CanvasManager.Instance.PopupHolder, false);

		var loader = obj.GetComponent<PopupConfirmLoader>();
		loader.MyMessage = message;
		loader.CurrentMode = PopupLoader.Mode.Default;
		loader.Init();

		return obj;
	}

	public static GameObject LoadSettings(PopupSettingsLoader.InitType type)
	{
		var obj = Object.Instantiate(PrefabPool.Instance.PopupSettings);
		obj.transform.SetParent(CanvasManager.Instance.PopupHolder, false);

		var loader = obj.GetComponent<PopupSettingsLoader>();
		loader.MyInitType = type;
		loader.Init();

		return obj;	
	}

	public static GameObject LoadGuide()
	{
		var obj = Object.Instantiate(PrefabPool.Instance.PopupGuide);
		obj.transform.SetParent(CanvasManager.Instance.PopupHolder, false);

		var loader = obj.GetComponent<PopupGuideLoader>();
		loader.Init();

		return obj;
	}
}
