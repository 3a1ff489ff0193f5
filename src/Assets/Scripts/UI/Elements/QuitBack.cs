/*
 * Overrides the back-button press to log and then quit the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitBack : BackButton
{
	public override void Press()
	{
        Debug.LogError("----QuitBack_Press----");
		Application.Quit();
	}
}
