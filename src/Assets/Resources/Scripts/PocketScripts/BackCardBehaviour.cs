/*
 * Each OnClick flips isBackCard, so an even number of clicks leaves it as it began.
 */
using UnityEngine;

public class BackCardBehaviour : MonoBehaviour 
{

	// 裏面のカードを表示中かどうか
	public bool isBackCard;

	public void OnClick()
	{
		if(isBackCard == false)
		{
			isBackCard = true;
		}
		else if(isBackCard == true)
		{
			isBackCard = false;
		}
	}
}
