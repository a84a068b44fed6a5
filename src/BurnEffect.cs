/*
 * Makes a consumable object burn up when a player or bot overlaps it. While an overlap lasts, the
 * first collider whose ConsumableTierManager accepts this object's tag starts a single burn. A
 * fire effect is spawned as a child and sized from the tag's tier digit, and the consumption is
 * reported to that tier manager. After a short pause the object shrinks to nothing while spinning.
 * The flame is then stopped, the object is destroyed three seconds later, and this component is
 * removed at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BurnEffect : MonoBehaviour
{
    float burnStartTime;
    internal bool alreadyBurning;
    Rigidbody rb;
    float startScale;
    GameObject fireEffectPrefab;
    ConsumableTierManager tierManager;
    float timeToStartBurning = 0.1f;
    GameObject newFireEffect;
    FlameManager flameManager;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        startScale = transform.localScale.x;
        fireEffectPrefab = Resources.Load("Fire Effect Prefab V2") as GameObject;
    }

    private void OnTriggerEnter()
    {
        burnStartTime = Time.time;
    }

    private void OnTriggerStay(Collider collider)
    {
        // alreadyBurning also makes Bot skip this object; colliders tagged MainCamera never ignite
        // it.
        if (!alreadyBurning && collider.tag != "MainCamera")
        {
            tierManager = collider.GetComponent<ConsumableTierManager>();
            if (tierManager.CanConsumeTier(this.tag))
            {
                StartBurn();
                // Burns started by bots get their flame tinted to that bot's colour.
                if(collider.transform.root.name == "Bots")
                {
                    collider.GetComponentInChildren<RandomBotFlameColor>().MatchFlameColor(newFireEffect);
                }
                
                alreadyBurning = true;
            }
        }
    }

    private void OnTriggerExit()
    {
        burnStartTime = 0;
    }


    void StartBurn()
    {
        ScaleFlame(NewFlame());
        StartCoroutine(AnimateBurn());
    }

    IEnumerator AnimateBurn()
    {
        tierManager.ConsumedObjectOfTier(this.tag, false);

        yield return new WaitForSeconds(0.33f);

        while (this.transform.localScale.x > 0)
        {
            // Shrinks at twice the start scale per second, so the object is gone about half a
            // second after the pause.
            this.transform.localScale = Vector3.MoveTowards(this.transform.localScale, Vector3.zero, 2 * startScale * Time.deltaTime);

            // Each axis gets +1 or -1, which gives a random tumble.
            Vector3 randomTorque = new Vector3(Mathf.Sign(Random.value - 0.5f), Mathf.Sign(Random.value - 0.5f), Mathf.Sign(Random.value - 0.5f));
            rb.AddTorque(randomTorque, ForceMode.Force);

            yield return new WaitForEndOfFrame();
        }

        flameManager.Stop();
        Destroy(this.gameObject, 3);
        // Removing the component at once takes the object out of Bot's search for consumables
        // while it lingers.
        Destroy(GetComponent<BurnEffect>());
    }

    GameObject NewFlame()
    {
        newFireEffect = Instantiate(fireEffectPrefab, transform.position, Quaternion.identity);
        newFireEffect.transform.parent = transform;
        newFireEffect.transform.localPosition = Vector3.zero;
        return newFireEffect;
    }

    void ScaleFlame(GameObject fireEffect)
    {
        flameManager = fireEffect.GetComponent<FlameManager>();
        // Example: a tag ending in 4 gives a flame scale of 2.
        Vector3 flameScale = Vector3.one * TierAmount(this.tag) * 0.5f;
        flameManager.SetToScale(flameScale);
    }

    int TierAmount(string tier)
    {
        int amount = 0;
        // A non-digit final character leaves the amount at 0.
        int.TryParse(tier.Substring(tier.Length - 1), out amount);
        return amount;
    }
}
