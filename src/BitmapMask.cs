using System.Collections.Generic;
using UnityEngine;

//display the texture on the image, and provide Hole
[RequireComponent(typeof(SpriteRenderer))]  //auto add Component SpriteRenderer
public class BitmapMask : MonoBehaviour
{
    //Texture
    public Texture2D spriteTexture;     //The texture to be displayed
    public Texture2D maskedTexture;     //The texture of manual transparency

    [SerializeField]
    public int diameter = 50;

    //The transparent state of each Texture pixel
    public List<bool> mask;

    //Texture pixel width, height
    private float _width;
    private float _height;

    //The resulting Sprite
    private Sprite _image;

    //SpriteRenderer Component
    private SpriteRenderer _spriteRenderer;

    //color array
    private Color[] tempColors;
    private Color[] maskColors;


    void Start()
    {
        //Get the SpriteRenderer component of this object
        _spriteRenderer = GetComponent<SpriteRenderer>();

        // The live mask is a copy of the mask texture's pixels; painting edits this array and the
        // texture asset itself is never written.
        maskColors = maskedTexture.GetPixels();

        //Make masks using textures 
        _image = GetMaskedSprite(spriteTexture, maskedTexture);

        //Set to SpriteRenderer's Sprite
        _spriteRenderer.sprite = _image;

        //Get the number of pixels of Sprite
        _width = _image.bounds.size.x * _image.pixelsPerUnit;
        _height = _image.bounds.size.y * _image.pixelsPerUnit;
    }

    void Update()
    {
        //convert coordinates
        Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Shifting by the sprite's extents moves the origin from the sprite centre to its
        // bottom-left corner, then scaling by pixels per unit gives texture pixels. This assumes
        // the object sits at the world origin with no scale.
        position += (Vector2)_spriteRenderer.sprite.bounds.extents;
        position *= _spriteRenderer.sprite.pixelsPerUnit;

        if (Input.GetMouseButton(0))
        {
            // Left button paints black every frame it is held, which keeps the picture visible
            // under the brush.
            ChangePixels((int)position.x, (int)position.y, diameter, Color.black);
        }

        if (Input.GetMouseButtonDown(1))
        {
            // Right button restores white (transparent) once per press, with a fixed 50-pixel
            // diameter rather than the diameter field.
            ChangePixels((int)position.x, (int)position.y, 50, Color.white);
        }
    }



    /// <summary>
    /// Make mask from two textures
    /// </summary>
    /// <param name="spriteTexture">original texture(Texture to be displayed)</param>
    /// <param name="maskTexture">manual clear texture</param>
    /// <returns>masked Sprite</returns>
    private Sprite GetMaskedSprite(Texture2D spriteTexture, Texture2D maskTexture)
    {
        //texture of Sprite, Make it the same width and height as original texture
        Texture2D maskedTexture = new Texture2D(spriteTexture.width, spriteTexture.height);

        // Get the original texture color pixel array
        Color[] _colors = spriteTexture.GetPixels();

        // Indexing uses the mask's width, so the mask texture must be the same size as the sprite
        // texture or the lookups go out of range.
        tempColors = new Color[spriteTexture.width * spriteTexture.height];

        //Add the masks of  Sprite picture in order
        for (var y = 0; y < maskTexture.height; y++)
        {
            for (var x = 0; x < maskTexture.width; x++)
            {
                // If the mask pixel is white, make it transparent
                bool check = maskColors[x + y * maskTexture.width] == Color.white ? true : false;
                // Only an exact white match clears a pixel; any tint, including grey from
                // compression, leaves the original colour showing.
                if (check == true)
                {
                    tempColors[x + y * maskTexture.width] = new Color(0, 0, 0, 0);
                }
                else
                {
                    tempColors[x + y * maskTexture.width] = _colors[x + y * maskTexture.width];
                }
            }
        }

        //Sets the final transparency to a tailored texture
        maskedTexture.SetPixels(tempColors);
        // Apply uploads the pixels to the GPU; without it the new sprite would show stale data.
        maskedTexture.Apply();
        // Each call creates a new texture and sprite for every painted frame, so cost grows with
        // texture size per stroke.
        return Sprite.Create(maskedTexture, new Rect(0, 0, maskedTexture.width, maskedTexture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// To change the pixel transparency of a circle area
    /// </summary>
    /// <param name="centreX">The center of the circle area X</param>
    /// <param name="centreY">The center of the circle area Y</param>
    /// <param name="diameter">The diameter of the circle</param>
    /// <param name="color">The color to be changed</param>

    private void ChangePixels(int centreX, int centreY, int diameter, Color color)
    {
        // calculate radius
        var radius = diameter / 2;
        int num_x = 0;
        int num_y = 0;

        // The loop bounds are exclusive, so for diameter 50 the square spans centre-25 to
        // centre+24 and the circle loses its last row and column.
        for (var y = centreY - diameter / 2; y < centreY + diameter / 2; y++)
        {
            //The width of each line  From the center along the diameter, calculate the pixel of the circle
            for (var x = centreX - diameter / 2; x < centreX + diameter / 2; x++)
            {
                // Ignoring non-existent texture coordinate
                if (x < 0 || y < 0 || x >= _width || y >= _height)
                    continue;
                num_x = x - centreX;
                num_y = y - centreY;
                // Circle area equation: (x - centreX)^2 + (y - centreY)^2 <= radius * radius
                if (num_x * num_x + num_y * num_y <= radius * radius)
                {
                    // The row stride comes from the mask texture's width, so this also relies on
                    // the mask matching the sprite size.
                    maskColors[x + y * (int)maskedTexture.width] = color;
                }
            }
        }

        //Update Sprite
        ChangeSprite(GetMaskedSprite(spriteTexture, maskedTexture));

    }

    private void ChangeSprite(Sprite updatedSprite)
    {
        // The sprite it replaces was made by GetMaskedSprite too, so it goes with its texture.
        Destroy(_spriteRenderer.sprite.texture);
        Destroy(_spriteRenderer.sprite);
        _spriteRenderer.sprite = updatedSprite;
    }
}
