using UnityEngine;

public class changecolor : MonoBehaviour
{
    public Renderer rend;
    public Color colorStart;
    public Color colorEnd;
    public float duration = 2f;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        // t runs 0..1 and back over 2 * duration, so the colour reaches colorEnd.
        float t = Mathf.PingPong(Time.time, duration) / duration;
        rend.material.color = Color.Lerp(colorStart, colorEnd, t);
    }
}
