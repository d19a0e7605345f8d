/*
 * Manages the scene's cameras: only the main camera stays active, and two coroutines tween it
 * between a distant default view and a close view in front of the ball. Each coroutine moves,
 * rotates and changes the field of view together over one second. It ends only after all three
 * tweens report completion, so callers run it with StartCoroutine and can yield on it to wait.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour 
{
	public Camera MainCamera;
	public Camera FrontCamera;
	public Camera BackCamera;
	
	void Awake()
	{
		FrontCamera.gameObject.SetActive(false);
		BackCamera.gameObject.SetActive(false);
		// Places the front view 4 units behind the ball's default depth; a ball at z -14 puts the
		// camera at z -18.
		_frontPos.z = Settings.Vars.BallDefaultPos.z - 4f;
	}
	
	public Camera[] _camerasMain;
	
	/// <summary>
	/// Looked up lazily on first access and cached; stays null if no CameraManager exists in the
	/// scene.
	/// </summary>
	private static CameraManager _instance;
	public static CameraManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
			}
			return _instance;
		}
	}

	private float _distanceToBall = -5f;
	private float _distanceToGround = 1.7f;

    private Vector3 _mainPos = new Vector3(0.0f, 1.70f, -120.0f);
    private Vector3 _mainRot = new Vector3(0f, 0f, 0f);
    private float _mainFOV = 80.0f;

    private Vector3 _frontPos = new Vector3 (0.0f, 1.70f, -18.00f);
	private Vector3 _frontRot = new Vector3 (6f, 0f, 0f);
	private float _frontFOV = 40.0f;

    private Vector3 _backPos = new Vector3(0f, 1.94f, 1.89f);
	private Vector3 _backRot = new Vector3 (10.64f, 180f, 0f);
    private float _backFOV = 40.0f;

    /// <summary>
    /// Duration in seconds shared by all three tweens of each move.
    /// </summary>
    private float _animationTime = 1f;


    public IEnumerator IEMoveMainCameraToFrontPos()
    {
		// This changes iTween's global default, so later tweens that set no ease type of their own
		// also run linearly.
		iTween.Defaults.easeType = iTween.EaseType.linear;
		
		bool _isMoveCompleted = false;
		bool _isRotateCompleted = false;
		bool _isFOVCompleted = false;
		
		iTween.MoveTo(MainCamera.gameObject, iTween.Hash("position", _frontPos, "time", _animationTime, "oncomplete", (System.Action<object>)(
			(a) => { _isMoveCompleted = true;} )));

		iTween.RotateTo(MainCamera.gameObject, iTween.Hash("rotation", _frontRot, "time", _animationTime, "oncomplete", (System.Action<object>)(
			(a) => { _isRotateCompleted = true;} )));

		// The tween starts from the stored main FOV, not the camera's current value, so it assumes
		// the camera begins in the default view.
		iTween.ValueTo(MainCamera.gameObject, iTween.Hash("from", _mainFOV, "to", _frontFOV, "time", _animationTime, "onupdate", (System.Action<object>)(
			(x) => { this.MainCamera.fieldOfView = (float)x;}), "oncomplete", (System.Action<object>)(
			(a) => { _isFOVCompleted = true;} )));

		// Waits one frame at a time until every oncomplete callback has fired.
		while (!_isMoveCompleted || !_isRotateCompleted || !_isFOVCompleted)
		{
			yield return null;
		}
    }

    public IEnumerator IEMoveMainCameraToDefaultPos()
    {
		iTween.Defaults.easeType = iTween.EaseType.linear;
		
		bool _isMoveCompleted = false;
		bool _isRotateCompleted = false;
		bool _isFOVCompleted = false;
		
		iTween.MoveTo(MainCamera.gameObject, iTween.Hash("position", _mainPos, "time", _animationTime, "oncomplete", (System.Action<object>)(
			(a) => { _isMoveCompleted = true;} )));

		iTween.RotateTo(MainCamera.gameObject, iTween.Hash("rotation", _mainRot, "time", _animationTime, "oncomplete", (System.Action<object>)(
			(a) => { _isRotateCompleted = true;} )));

		// The tween starts from the stored front FOV, so it assumes the camera begins in the front
		// view.
		iTween.ValueTo(MainCamera.gameObject, iTween.Hash("from", _frontFOV, "to", _mainFOV, "time", _animationTime, "onupdate", (System.Action<object>)(
			(x) => { this.MainCamera.fieldOfView = (float)x;}), "oncomplete", (System.Action<object>)(
			(a) => { _isFOVCompleted = true;} )));

		while (!_isMoveCompleted || !_isRotateCompleted || !_isFOVCompleted)
		{
			yield return null;
		}
    }
}
