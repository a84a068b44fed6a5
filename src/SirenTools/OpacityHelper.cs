using UnityEngine;
using UnityEngine.UI;

namespace SirenTools
{
    public static class OpacityHelper
    {
        public static void SetImageToOpacity(Image image, float opacity)
        {
            Color color = image.color;
            color.a = opacity;
            image.color = color;
        }

        public static void SetSpriteRendererToOpacity(SpriteRenderer sprite, float opacity)
        {
            Color color = sprite.color;
            color.a = opacity;
            sprite.color = color;
        }
    }
}
