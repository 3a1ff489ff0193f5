/*
 * On each enable, sets this object's Text to one of two localized strings, chosen by whether the
 * current match is Blitz.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuitGamePrompt : MonoBehaviour
{
	private void OnEnable ()
	{
		if (MatchManager.Instance().gameType == GameMode.Blitz)
		{
			GetComponent<Text>().text = Localizer.String("gr_173");
		}
		else
		{
			GetComponent<Text>().text = Localizer.String("gr_314");
		}
	}
}
