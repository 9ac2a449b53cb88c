using UnityEngine;

/// <summary>
/// Scrolls the main texture vertically over time.
/// </summary>
public class MaterialMover : MonoBehaviour
{
    public float scrollSpeed = 0.5f;

    public Renderer rend;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();

    }

    // Update is called once per frame
    void Update()
    {
        // Offset grows without bound with Time.time; at speed 0.5, after 10 seconds the offset is
        // 5.
        float offset = Time.time * scrollSpeed;
        // Accessing rend.material gives this renderer its own material instance rather than
        // changing the shared one.
        rend.material.SetTextureOffset("_MainTex",new Vector2(0,offset));
    }
}
