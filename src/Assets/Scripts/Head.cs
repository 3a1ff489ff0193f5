/*
 * Creates heads named by their id, male unless the id starts with "female", and reads the chosen
 * head id, "male_1" by default.
 */
using UnityEngine;

public class Head : MonoBehaviour
{
    public bool male;
    public bool skipNormalStart;

    public static Head Create(string headId)
    {
        Head head = new GameObject(headId).AddComponent<Head>();
        head.male = !headId.StartsWith("female");
        return head;
    }

    public static string SelectedHeadId()
    {
        return PlayerPrefs.GetString("selectedHead", "male_1");
    }
}
