/*
 * Stretches a sprite to cover the main orthographic camera's view, scaling X and Y separately.
 * Example: size 5 on a 1080×1920 screen gives a 5.625×10 view, so a 2×4 sprite gets scale
 * 2.8125×2.5.
 */
using UnityEngine;

public class BScaler : MonoBehaviour
{
    public int standartX;
    public int standartY;
    // Use this for initialization
    void Start()
    {
        SpriteRenderer spr = this.GetComponent<SpriteRenderer>();
        if (spr == null)
        {
            return;
        }
        
        this.transform.localScale = new Vector3(1, 1, 1);
        float _width = spr.sprite.bounds.size.x;
        float _height = spr.sprite.bounds.size.y;
        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        this.transform.localScale = new Vector2(worldScreenWidth / _width, worldScreenHeight / _height);
    }
}
