/*
 * Holds serialized store links and a prompt object for a rate-us dialog. Of its handlers, only
 * PressedNo changes anything, by hiding the prompt; Start and PressedYes only log.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsPrompt : MonoBehaviour
{
	[SerializeField]
	private string appStoreLinkAnd;
	[SerializeField]
	private string appStoreLinkIos;
    [SerializeField]
    private string appStoreLinkAmazon;
	[SerializeField]
	private GameObject prompt;

	private string link;
	private int gameLaunchesRateUs = 1;

	private void Start()
	{
        Debug.LogError("----RateUsPrompt_Start----");
	}

	public void PressedYes()
	{
        Debug.LogError("----RateUsPrompt_PressedYes----");
	}

	public void PressedNo()
	{
		prompt.SetActive(false);
	}
}
