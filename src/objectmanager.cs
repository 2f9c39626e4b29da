/*
 * Picks three distinct random item indices at startup, hides every item and shows the first pick.
 * Each nextItem call then shows the next pick. Once all three picks are shown, further calls show
 * items[9], so items needs at least ten entries.
 */
using UnityEngine;

public class objectmanager : MonoBehaviour {

    public GameObject[] items;
    int length, count, random;
    /// <summary>
    /// Holds the three picked indices in reveal order; -1 marks a slot not yet drawn, which never
    /// equals a drawn value of 0 to 8.
    /// </summary>
    int[] itemIndex = new int[3];


    void Start () {
        for (int i = 0; i < itemIndex.Length; i++)
        {
            itemIndex[i] = -1;
        }
        for (int i = 0; i < itemIndex.Length; i++)
        {
            itemIndex[i] = generateRandom();
            // On a repeat, stepping i back redraws the same slot, so the loop ends only with three
            // distinct values.
            if (!norepeat(i))
            {
                i--;
            }
        }
        for (int i = 0; i < itemIndex.Length; i++)
        {
            Debug.Log(itemIndex[i]);
        }
        length = items.Length;
        count = 0;

        for (int i = 0; i < length; i++)
        {
            items[i].SetActive(false);
        }

        items[itemIndex[count]].SetActive(true);
        count++;
    }

    int generateRandom()
    {
        // Int Range is max-exclusive, so 9, which nextItem shows separately, never comes back.
        return Random.Range(0, 9);
    }

    /// <summary>
    /// True when the value in slot index differs from every other slot.
    /// </summary>
    bool norepeat(int index)
    {
        for (int i = 0; i < itemIndex.Length; i++)
        {
            if (index != i)
            {
                if (itemIndex[index] == itemIndex[i])
                {
                    return false;
                }
            }
        }
        return true;
    }
	
    public void nextItem()
    {
        // Start already showed pick 0 and set count to 1, so the first two calls show picks 1 and
        // 2 and the third shows items[9].
        if (count == itemIndex.Length)
        {
            items[9].SetActive(true);
        }
        else
        {
            items[itemIndex[count]].SetActive(true);
            count++;
        }
    }
}
