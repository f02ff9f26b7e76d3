/*
 * Draws an integer as a row of digit sprites, instantiated as children from left to right starting
 * at this object's position. offset adds up the width drawn so far. rightBorder turns that into
 * the row's end, and nextPieceString is kept just past it. Digits are drawn on the first
 * FixedUpdate only, so numberToShow must be set before then.
 */
using System.Collections.Generic;
using UnityEngine;

public class integerRender : MonoBehaviour
{
    public int numberToShow;
    public GameObject nextPieceString;
    public float extraDist;
    public GameObject zero;
    public GameObject one;
    public GameObject two;
    public GameObject three;
    public GameObject four;
    public GameObject five;
    public GameObject six;
    public GameObject seven;
    public GameObject eight;
    public GameObject nine;
    /// <summary>
    /// Index i holds the prefab for digit i, and putNumbers looks digits up by value.
    /// </summary>
    private List<GameObject> digits;
    public float offset;
    private bool numberRendered;

    // Start is called before the first frame update
    void Start() {
        // Starting offset at zero makes rightBorder begin at this object's own x.
        offset = 0.0f;
        digits = new List<GameObject>();
        digits.Add(zero);
        digits.Add(one);
        digits.Add(two);
        digits.Add(three);
        digits.Add(four);
        digits.Add(five);
        digits.Add(six);
        digits.Add(seven);
        digits.Add(eight);
        digits.Add(nine);
        numberRendered = false;
    }

    /**
     * this function renders an integer at its position
     */
    void putNumbers(int num) {
        // Zero and negative numbers both draw a single 0.
        if (num <= 0) {
            putZero();
            return;
        }
        List<int> numDigits = new List<int>();
        // Digits are peeled from the right and inserted at the front. For example, 305 yields 5,
        // then 0, then 3, and the list reads 3, 0, 5.
        while (num >= 1) {
            int store = num;
            num = num / 10;
            int digit = store - num * 10;
            numDigits.Insert(0, digit);

        }

        foreach (int d in numDigits) {
            GameObject currentDigit = digits[d];
            Vector3 dupPos = transform.position;
            dupPos.x += offset;
            GameObject newDigit = Instantiate(currentDigit, dupPos, Quaternion.identity);
            newDigit.transform.parent = transform;
            // Advancing by the prefab's sprite width places the next digit flush to the right.
            offset += currentDigit.GetComponent<SpriteRenderer>().size.x;
        }
    }

    void putZero() {
        GameObject newDigit = Instantiate(digits[0], transform.position, Quaternion.identity);
        newDigit.transform.parent = transform;
        offset += digits[0].GetComponent<SpriteRenderer>().size.x;
    }

    public float rightBorder() {
        return transform.position.x + offset;
    }

    void FixedUpdate() {
        // This runs every step, so nextPieceString follows the border once the digits exist.
        nextPieceString.transform.position = new Vector3(rightBorder() + extraDist, transform.position.y, 0.0f);
        if (!numberRendered) {
            // Values above 99999999 are clamped to eight nines.
            if (numberToShow > 99999999) {
                putNumbers(99999999);
            }
            else {
                putNumbers(numberToShow);
            }
            numberRendered = true;
        }
    }
}
