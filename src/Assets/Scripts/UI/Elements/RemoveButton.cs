/*
 * On press, asks the nearest ClothingPanel on this object or a parent to remove clothing; if none
 * is found, nothing happens.
 */
using UnityEngine;

public class RemoveButton : MonoBehaviour
{
	public void OnPressed()
	{
		ClothingPanel clothingPanelScript = GetComponentInParent<ClothingPanel>();
		if (clothingPanelScript != null)
		{
			clothingPanelScript.RemoveClothing();
		}
	}
}
