/*
 * Scene singleton, found lazily and cached, that exposes the goal's area renderers, posts, aiming
 * collider and reference points. It holds no logic, and all its references are assigned in the
 * inspector.
 */
using UnityEngine;

public class Goal : MonoBehaviour 
{
	private static Goal _instance;
	public static Goal Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Goal)) as Goal;
			}
			return _instance;
		}
	}
	
	public Renderer TopArea;
	public Renderer LeftCornerArea;
	public Renderer RightCorverArea;
	public Renderer LeftArea;
	public Renderer RightArea;
	
	public Transform LeftPole;
	public Transform RightPole;
	
	public Transform AimArea;
	public Collider AimAreaCollider;
	
	public Transform LeftPoint;
	public Transform RightPoint;
	public Transform TopPoint;
	public Transform BotPoint;
	public Transform BackPoint;
}
