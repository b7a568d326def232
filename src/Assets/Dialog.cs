/*
 * Each frame moves Blind's alpha by the frame's seconds, upward while flag is set and downward
 * otherwise, clamps it to 0..1, and writes it into the renderer material's colour.
 */
using UnityEngine;

// 画面を暗転させる"Blind"のスクリプト
public class Dialog : MonoBehaviour {

	// 暗転の濃さ(0で透明、1で真っ暗)
	public float alpha;
	// trueの間は暗く、falseの間は明るくしていく
	public bool flag;

	// Update is called once per frame
	void Update () {
		if (flag == true) {
			alpha += Time.deltaTime;
		} else if (flag == false) {
			alpha -= Time.deltaTime;
		}

		if (alpha > 1f) {
			alpha = 1f;
		} else if (alpha < 0f) {
			alpha = 0f;
		}

		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;
	}
}
