/*
 * Starts a one-time behaviour when the object's viewport height first falls between minY and maxY,
 * chosen by the first letter of the GameObject's name. y frees the Rigidbody's position
 * constraints, s enables Around for two seconds, and a or v enable it for good. t slides the
 * object against its right axis and p pushes it there through MovePosition. x swings it back and
 * forth without end, and u slides it up; other letters do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class View : MonoBehaviour
{
    private Around around;
    public float minY;
    private bool isF = true;
    public float maxY = 1f;
    public float speedPY = 0.1f;
    public int timePY = 15;
    public float speedSY = 0.1f;
    public int timeSY = 15;
    void Start()
    {
        around = GetComponent<Around>();
    }

    void Update()
    {
        if (isF)
        {
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            if (pos.y >= minY && pos.y <= maxY)
            {
                isF = false;
                // The name must have at least one character, or indexing it throws.
                switch (gameObject.name[0])
                {
                    case 'y':
                        Cons();
                        break;
                    case 's':
                        StartCoroutine(AroundFor(2));
                        break;
                    case 'a':
                        // around comes from Start, so the a and s cases need an Around on this
                        // object.
                        around.enabled = true;
                        break;
                    case 't':
                        StartCoroutine(PY());
                        break;
                    case 'x':
                        StartCoroutine(XHPY());
                        break;
                    case 'u':
                        StartCoroutine(SY());
                        break;
                    case 'p':
                        StartCoroutine(PY2());
                        break;
                    case 'v':
                        EnableAround();
                        break;
                    default:
                        break;
                }
            }
        }
    }
    private void Cons()
    {
        Rigidbody rB = gameObject.GetComponent<Rigidbody>();
        // With all three position freezes set, subtracting them leaves only the other constraints,
        // such as rotation freezes.
        rB.constraints -= RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
    }
    private void EnableAround()
    {
        GetComponent<Around>().enabled = true;
    }
    IEnumerator AroundFor(int second)
    {
        around.enabled = true;
        yield return new WaitForSeconds(second);
        around.enabled = false;
    }
    /// <summary>
    /// Runs timePY + 1 steps (num 0 to timePY); the defaults give 16 steps of 0.1 units, 1.6 units
    /// over about 0.32 seconds.
    /// </summary>
    IEnumerator PY()
    {
        int num = 0;
        while (true)
        {
            if (num > timePY)
            {
                break;
            }
            else
            {
                transform.Translate(-transform.right * speedPY, Space.World);
                num++;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
    /// <summary>
    /// Captures right once, then moves the body 3 units against it each step for timePY + 1 steps.
    /// </summary>
    IEnumerator PY2()
    {
        int num = 0;
        Rigidbody body = GetComponent<Rigidbody>();
        Vector3 v = transform.right;
        while (true)
        {
            if (num > timePY)
            {
                break;
            }
            else
            {
                body.MovePosition(transform.position - v * 3);
                num++;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
    /// <summary>
    /// Never finishes on its own: 16 steps against right, then 16 back along right, repeated until
    /// the object is disabled or destroyed.
    /// </summary>
    IEnumerator XHPY()
    {
        int num = 0;
        while (true)
        {
            if (num > timePY)
            {
                num = 0;
                int num1 = 0;
                while (true)
                {
                    if (num1 > timePY)
                    {
                        num1 = 0;
                        break;
                    }
                    else
                    {
                        transform.Translate(transform.right * speedPY, Space.World);
                        num1++;
                        yield return new WaitForSeconds(0.02f);
                    }
                }
            }
            else
            {
                transform.Translate(-transform.right * speedPY, Space.World);
                num++;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
    /// <summary>
    /// Same count as PY but uses timeSY and speedSY along up; the defaults move it 1.6 units.
    /// </summary>
    IEnumerator SY()
    {
        int num = 0;
        while (true)
        {
            if (num > timeSY)
            {
                break;
            }
            else
            {
                transform.Translate(transform.up * speedSY, Space.World);
                num++;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
}
