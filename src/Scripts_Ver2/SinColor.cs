using UnityEngine;
using UnityEngine.UI;

public class SinColor : MonoBehaviour
{
    // inputs
    [SerializeField]
    private Color colorA;
    [SerializeField]
    private Color colorB;
    [SerializeField]
    private float speed;

    private void Update()
    {
        Text[] components = this.GetComponents<Text>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].color = Color.Lerp(this.colorA, this.colorB, (Mathf.Sin(this.speed * Time.time) + 1f) * 0.5f);
        }
        Image[] components3 = this.GetComponents<Image>();
        for (int j = 0; j < components3.Length; j++)
        {
            components3[j].color = Color.Lerp(this.colorA, this.colorB, (Mathf.Sin(this.speed * Time.time) + 1f) * 0.5f);
        }
    }

    public void ChangeColors(Color a, Color b)
    {
        this.colorA = a;
        this.colorB = b;
    }
}
