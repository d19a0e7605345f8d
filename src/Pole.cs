/*
 * Reports a ball hitting this post, with the post's area, and resets the keeper's touch flag.
 */
using UnityEngine;

public class Pole : MonoBehaviour {
	public Area MyArea;
	void OnCollisionEnter(Collision other) {
		if (other.gameObject.name.Equals("Ball")) {
			other.gameObject.GetComponent<Ball> ().HitPost (MyArea, other.contacts [0].point);
			Keeper.Instance.IsTouchedTheBall = 0;
		}

		// Fake balls are matched by tag rather than by name.
		if (other.gameObject.tag.Equals ("FakeBall")) {
			other.gameObject.GetComponent<Ball> ().HitPost (MyArea, other.contacts [0].point);
			Keeper.Instance.IsTouchedTheBall = 0;
		}
	}
}
