/*
 * Gives a bot one random flame colour from an eight-colour palette on first enable. It applies the
 * same colour to other flames, such as fire effects started by that bot.
 */
using UnityEngine;

public class RandomBotFlameColor : MonoBehaviour
{
    Color selectedColor;
    Color[] palette = { new Color(0,1,1,1), new Color(1,0,1,1), new Color(1,1,0,1), new Color(0,0,1,1), new Color(1,0,0,1), new Color(0.5f, 1, 0, 1), new Color(0, 0.5f, 1, 1), new Color(0.5f, 0, 1, 1)};
    bool firstEnable = true;

    private void OnEnable()
    {
        if(firstEnable)
        {
            selectedColor = palette[Random.Range(0, palette.Length)];
            MatchFlameColor(this.gameObject);
            firstEnable = false;
        }
    }

    internal void MatchFlameColor(GameObject flame)
    {
        ParticleSystem[] particleSystems = flame.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystems.Length; i++)
        {
            // Multiplies rather than replaces, so a white start colour becomes the palette colour;
            // the firstEnable guard stops a reactivation from tinting again.
            particleSystems[i].startColor *= selectedColor;
        }
    }
}
