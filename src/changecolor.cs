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
        // With duration 2, PingPong stays in 0..1 and t in 0..0.5, so the colour only reaches
        // halfway.
        float t = Mathf.PingPong(Time.time, duration / 2) / duration;
        rend.material.color = Color.Lerp(colorStart, colorEnd, t);
    }
}
