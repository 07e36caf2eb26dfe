using UnityEngine;

/// <summary>
/// Once started, moves its object along the Bezier curve of its control points over duration
/// seconds, and stops at the curve's end.
/// </summary>
public class BezierController : MonoBehaviour {

	public Vector3[] points;
	public float duration = 4;
	public bool started;
	float t;

	void Update () {
		if(!started)
			return;
		t = System.Math.Min(1, t + Time.deltaTime / duration);
		transform.position = PointAt(t);
		if(t >= 1)
			started = false;
	}

	// de Casteljau: repeated linear steps between neighbouring points.
	Vector3 PointAt(float t){
		Vector3[] p = (Vector3[])points.Clone();
		for(int n = p.Length - 1; n > 0; n--)
			for(int i = 0; i < n; i++)
				p[i] = p[i] + (p[i + 1] - p[i]) * t;
		return p[0];
	}
}
