/*
 * Every frame, tints each Text and Image on this same object between colorA and colorB along a
 * sine wave; ChangeColors swaps the endpoints without restarting the cycle.
 */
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
        Text[] texts = this.GetComponents<Text>();
        for (int i = 0; i < texts.Length; i++)
        {
            // Sin gives -1..1, and adding 1 then halving gives 0..1, where 0 is colorA; with speed
            // 2 one full cycle takes pi seconds.
            texts[i].color = Color.Lerp(this.colorA, this.colorB, (Mathf.Sin(this.speed * Time.time) + 1f) * 0.5f);
        }
        Image[] images = this.GetComponents<Image>();
        for (int j = 0; j < images.Length; j++)
        {
            images[j].color = Color.Lerp(this.colorA, this.colorB, (Mathf.Sin(this.speed * Time.time) + 1f) * 0.5f);
        }
    }

    public void ChangeColors(Color a, Color b)
    {
        this.colorA = a;
        this.colorB = b;
    }
}
